/*
 * Each message handler switches the player car's drive mode, resets engine RPM, moves child 0 to
 * the matching marker child, plays a random shift clip and tells the camera object to face forward
 * or reverse.
 */
using UnityEngine;

public class GearShifter : MonoBehaviour {
public RCCCarControllerV2 myCar;
public AudioClip[] myClips;	
	// Use this for initialization
	void Start () {
		myCar = GameObject.FindGameObjectWithTag ("Player").GetComponent<RCCCarControllerV2> ();
	}
	
	void Normal () {
		// Normal is front-wheel drive with automatic gears; High is rear-wheel drive with manual
		// gears starting from the first gear.
		myCar._wheelTypeChoise =RCCCarControllerV2.WheelType.FWD;
		myCar.rwd=false;
		myCar.fwd=true;
		myCar.EngineRPM=0f;
		myCar.automaticGear=true;
		myCar.reversing = false;
		transform.GetChild (0).transform.position = transform.GetChild (2).transform.position;
		GetComponent<AudioSource> ().PlayOneShot (myClips [Random.Range (0, myClips.Length)]);
		GameObject.FindGameObjectWithTag ("CamObject").SendMessage ("Forward");	
	}
	void High () {
		myCar._wheelTypeChoise =RCCCarControllerV2.WheelType.RWD;
		myCar.fwd=false;
		myCar.rwd=true;
		myCar.EngineRPM=0f;
		myCar.automaticGear=false;
		myCar.currentGear = 0;
		myCar.reversing = false;
		transform.GetChild (0).transform.position = transform.GetChild (1).transform.position;
		GetComponent<AudioSource> ().PlayOneShot (myClips [Random.Range (0, myClips.Length)]);
		GameObject.FindGameObjectWithTag ("CamObject").SendMessage ("Forward");	

	}
	void Reverse () {
		myCar._wheelTypeChoise =RCCCarControllerV2.WheelType.RWD;
		myCar.fwd=false;
		myCar.rwd=true;
		// Reverse leaves automaticGear and currentGear as they were and changes only the drive
		// wheels and the reversing flag.
		myCar.reversing = true;
		myCar.EngineRPM=0f;
		transform.GetChild (0).transform.position = transform.GetChild (3).transform.position;
		GetComponent<AudioSource> ().PlayOneShot (myClips [Random.Range (0, myClips.Length)]);
		GameObject.FindGameObjectWithTag ("CamObject").SendMessage ("Reverse");	

	}
}
