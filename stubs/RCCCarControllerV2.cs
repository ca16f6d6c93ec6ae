// Stand-in for the vehicle controller package's car controller and orbit camera: the members the
// scripts use and a plain drive, not the package's code. Built with src/ (Game.csproj), as it reads
// the package's gas pedal (RCCUIController) and fills its dashboard (RCCDashboardInputs) kept there.
using UnityEngine;

public class RCCCarControllerV2 : MonoBehaviour {

	public enum WheelType { FWD, RWD }
	public WheelType _wheelTypeChoise;
	public bool canControl = true;
	public bool fwd, rwd, automaticGear, reversing;
	public int currentGear;
	public float EngineRPM, maxEngineRPM, speed, maxRec, HeatLimit, motorInput;
	public RCCUIController gasPedal;

	void Update () {
		motorInput = canControl && gasPedal ? gasPedal.input : 0f;
		EngineRPM = motorInput * maxEngineRPM;
		speed = GetComponent<Rigidbody>().velocity.magnitude * 3.6f;
		foreach (RCCDashboardInputs dashboard in FindObjectsOfType(typeof(RCCDashboardInputs))) {
			dashboard.RPM = EngineRPM;
			dashboard.KMH = speed;
			dashboard.Gear = reversing ? -1 : currentGear;
		}
	}

	void DragHigher (float amount) {
		GetComponent<Rigidbody>().drag += amount;
	}

	void DragReduce (float amount) {
		GetComponent<Rigidbody>().drag -= amount;
	}
}

public class RCCCameraOrbit : MonoBehaviour {
}
