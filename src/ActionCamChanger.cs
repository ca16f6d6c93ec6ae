/*
 * Swaps the camera object's target position and rotation while the player is inside this trigger,
 * and puts the saved targets back on exit; the InOnce/OutOnce pair makes enter and exit alternate.
 */
using UnityEngine;

public class ActionCamChanger : MonoBehaviour {

	public Vector3 Poses;
	public Vector3 Rots;
	private Vector3 PosT;
	private Vector3 RotT;
	public CamObject myObject;
	private bool InOnce;
	private bool OutOnce;


	void OnTriggerEnter (Collider x)
	{
		// Looked up on each enter; exit reuses this reference, so an exit with no earlier enter
		// has nothing to restore.
		myObject = GameObject.FindGameObjectWithTag("CamObject").GetComponent<CamObject>();
		if(x.gameObject.tag=="Player" && !InOnce){
			InOnce=true;
			OutOnce=false;
			PosT = myObject.myPos;
			RotT = myObject.myRot;
			myObject.myPos = Poses;
			myObject.myRot = Rots;

		}
	}

	void OnTriggerExit(Collider x)
	{
		if(x.gameObject.tag=="Player" && !OutOnce){
			InOnce=false;
			OutOnce=true;
			myObject.myPos = PosT;
			myObject.myRot = RotT;
		}

	}

}
