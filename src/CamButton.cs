/*
 * Handles UI button messages that toggle the camera's Inside flag and the camera object's lock,
 * and shows a localized notice for the lock state.
 */
using UnityEngine;

public class CamButton : MonoBehaviour {

	public Kamera myCam;
	// Use this for initialization
	void Start () {
		myCam = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Kamera>();
	}
	

	void Press()
	{
		myCam.Inside = !myCam.Inside;
	}

	void LockCam()
	{
		// Flips camLock; the following check reads the new value to choose the message key.
		GameObject.FindGameObjectWithTag("CamObject").GetComponent<CamObject>().camLock = !GameObject.FindGameObjectWithTag("CamObject").GetComponent<CamObject>().camLock;
		if(GameObject.FindGameObjectWithTag("CamObject").GetComponent<CamObject>().camLock){
			GameObject.Find("InfoText").SendMessage("LangThis","CamLocked");
		}
		else
		{
			GameObject.Find("InfoText").SendMessage("LangThis","CamUnlocked");
		}



	}



}
