using UnityEngine;
using System.Collections;

public class Level1LakeGame : MonoBehaviour {
	public ConfigurableJoint myAgac;
	void Start () {
	
	}
	/// <summary>
	/// Each player entry starts another finish routine.
	/// </summary>
	void OnTriggerEnter(Collider x){
		if (x.gameObject.tag == "Player") {
			StartCoroutine(FinishIt());	
		}
	}
	IEnumerator FinishIt(){
		// A breakForce of 10 lets the tree joint break under small load.
		myAgac.breakForce = 10f;
		GameObject.Find ("TruckHookMsg").SendMessage ("StartSearch");
		GameObject.FindGameObjectWithTag ("Player").GetComponent<RCCCarControllerV2> ().canControl = false;
		yield return new WaitForSeconds (5f);
		GameObject.Find ("GameCanvas").GetComponent<PauseResumeMenu> ().GameFinished = true;
		GameObject.Find("GameCanvas").GetComponent<PauseResumeMenu>().pause=true;		
	}
}
