using UnityEngine;

/// <summary>
/// Plain data holder; RCCUIDashboardDisplay reads RPM, KMH and Gear from it each frame.
/// </summary>
public class RCCDashboardInputs : MonoBehaviour {

	public float RPM;													//	Engine RPM.
	public float KMH;													//	Vehicle KMH.
	public float Gear;													//	Current gear. Equal to -1 if it's in reverse gear.

}
