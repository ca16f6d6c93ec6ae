/*
 * Sends DragHigher with MyDrag when an object carrying RCCCarControllerV2 enters this trigger, and
 * DragReduce with the same value when it leaves.
 */
using UnityEngine;

public class DragChanger : MonoBehaviour {
	public float MyDrag;
	void Start () {
		
	}
	

	void OnTriggerEnter(Collider x){
		if (x.gameObject.GetComponent<RCCCarControllerV2> ()) {
			x.gameObject.SendMessage("DragHigher",MyDrag);	
		}
	}
	void OnTriggerExit(Collider x){
		if (x.gameObject.GetComponent<RCCCarControllerV2> ()) {
			x.gameObject.SendMessage("DragReduce",MyDrag);	
		}
	}
}
