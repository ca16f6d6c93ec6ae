using UnityEngine;

public class TekerScripti : MonoBehaviour {

	public WheelCollider myWheel;

	// Use this for initialization
	void Start () {
		myWheel = GetComponent<WheelCollider>();
	}

}
