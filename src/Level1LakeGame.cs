/*
 * Lowers the myAgac joint's break force, sends StartSearch to TruckHookMsg and removes player
 * control, then five seconds later marks the game finished and paused.
 */
using UnityEngine;
using System.Collections;

public class Level1LakeGame : MonoBehaviour {
	public ConfigurableJoint myAgac;
	private bool Once;
	void Start () {
	
	}
	/// <summary>
	/// The first player entry starts the finish routine.
	/// </summary>
	void OnTriggerEnter(Collider x){
		if (x.gameObject.tag == "Player" && !Once) {
			Once=true;
			StartCoroutine(FinishIt());	
		}
	}
	IEnumerator FinishIt(){
		// A break force of 10 lets the joint snap under almost any load.
		myAgac.breakForce = 10f;
		GameObject.Find ("TruckHookMsg").SendMessage ("StartSearch");
		GameObject.FindGameObjectWithTag ("Player").GetComponent<RCCCarControllerV2> ().canControl = false;
		yield return new WaitForSeconds (5f);
		GameObject.Find ("GameCanvas").GetComponent<PauseResumeMenu> ().GameFinished = true;
		GameObject.Find("GameCanvas").GetComponent<PauseResumeMenu>().pause=true;		
	}
}
