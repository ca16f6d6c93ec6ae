/*
 * Removes itself when TruckHookMsg is absent; otherwise Basildi forwards StartSearch to it.
 */
using UnityEngine;

public class GancaDummesi : MonoBehaviour {

	// Use this for initialization
	void Start () {
		if (!GameObject.Find ("TruckHookMsg")) {
			Destroy(gameObject);	
		}
	}
	void Basildi(){
		GameObject.Find ("TruckHookMsg").SendMessage ("StartSearch");
	}
}
