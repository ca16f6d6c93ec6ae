/*
 * Runs the closing sequence: fades to black, disables the camera scripts, destroys CanDelete
 * objects, and moves the car and camera to FinalPos and FinalPosC before fading back. A hinge then
 * joins LastTarget to the car while a line links the two hook points. Once the target tilts past
 * KopmaAcisi, the hinge is removed and two seconds later the game is marked finished and paused.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityStandardAssets.Utility;
public class Finalizer : MonoBehaviour {
	private Image Dark;
	private bool Karart;
	private bool GetDet;
	private bool HookAt;
	private RCCCarControllerV2 myCar;
	private Transform TruckHook;
	private Transform AgacHook;
	private LineRenderer myLine;
	private Transform FinalObject;
	public float KopmaAcisi;
	public float StandartAcisi;
	private bool Koptu;
	private bool Once;
	void Start () {
		Dark = GameObject.Find ("MenuDarkPanel").GetComponent<Image> ();
		myLine = GetComponent<LineRenderer> ();
		TruckHook = GameObject.Find ("TruckHookPoint").transform;
		AgacHook = GameObject.Find ("AgacHookP").transform;
		FinalObject = GameObject.FindGameObjectWithTag ("LastTarget").transform;
	}
	
	// Update is called once per frame
	void Update () {
		if (GetDet) {
			if (Karart) {
				// Fading to black takes one second; fading back runs three times faster, about a
				// third of a second.
				Dark.color=new Color(0,0,0,Mathf.MoveTowards(Dark.color.a,1f,Time.deltaTime));
			}else{
				Dark.color=new Color(0,0,0,Mathf.MoveTowards(Dark.color.a,0f,Time.deltaTime*3f));
			}		
			if (HookAt) {
				myLine.SetPosition(0,TruckHook.position);
				myLine.SetPosition(1,AgacHook.position);
				// The cable snaps once the target tilts to KopmaAcisi either way; Koptu keeps it from firing
				// twice.
				if(Mathf.Abs(Mathf.DeltaAngle(0f,FinalObject.localEulerAngles.x))>=KopmaAcisi && !Koptu){
					Koptu=true;
					Kopar();
				}
			}
		}
	}
	void Kopar(){
		StartCoroutine (Koparici());
	}
	IEnumerator Koparici(){
       Destroy(GameObject.FindGameObjectWithTag ("LastTarget").GetComponent<HingeJoint> ());
		yield  return new WaitForSeconds(0.3f);
	  Destroy(GameObject.FindGameObjectWithTag ("LastTarget").GetComponent<HingeJoint> ());
		yield return new WaitForSeconds (2f);
		GameObject.Find("GameCanvas").GetComponent<PauseResumeMenu>().GameFinished=true;
		GameObject.Find("GameCanvas").GetComponent<PauseResumeMenu>().pause=true;
	}
	void OnTriggerEnter(Collider x){
		// Zeroing the velocity stops the car inside the trigger as the sequence begins.
		if (x.gameObject.tag == "Player" && !Once) {
			Once=true;
			x.gameObject.GetComponent<Rigidbody>().velocity=Vector3.zero;
			GetDet=true;
			StartCoroutine(myRoutine());
		}
	}
	IEnumerator myRoutine(){	
		// As the last sibling, the dark panel draws above the other UI under the same parent;
		// setting index 0 after the fade puts it behind them again.
		Dark.transform.SetSiblingIndex (Dark.transform.parent.childCount-1);
		Karart = true;
		Camera.main.gameObject.GetComponent<Kamera> ().enabled = false;
		Camera.main.gameObject.GetComponent<SmoothFollow> ().enabled = false;
		Camera.main.gameObject.GetComponent<RCCCameraOrbit> ().enabled = false;
		GameObject[] Seri=GameObject.FindGameObjectsWithTag ("CanDelete");
		// The bound re-queries the tag on each pass, but Destroy takes effect at frame end, so the
		// count stays equal to Seri's length.
		for (int i=0; i<GameObject.FindGameObjectsWithTag ("CanDelete").Length; i++) {
			Destroy (Seri [i]);
		}
		Camera.main.transform.parent = null;
		yield return new WaitForSeconds (3f);
		// The body is kinematic while it is moved, so physics does not act on it until it sits at
		// FinalPos.
		GameObject.FindGameObjectWithTag ("Player").GetComponent<Rigidbody> ().isKinematic = true;
		GameObject.FindGameObjectWithTag ("Player").transform.position = GameObject.Find ("FinalPos").transform.position;
		GameObject.FindGameObjectWithTag ("Player").transform.rotation = GameObject.Find ("FinalPos").transform.rotation;
		GameObject.FindGameObjectWithTag ("Player").GetComponent<Rigidbody> ().isKinematic = false;
		Camera.main.gameObject.GetComponent<SmoothFollow> ().enabled = false;
		Camera.main.gameObject.GetComponent<RCCCameraOrbit> ().enabled = false;
		Camera.main.transform.position = GameObject.Find ("FinalPosC").transform.position;
		Camera.main.transform.rotation = GameObject.Find ("FinalPosC").transform.rotation;
		HookAt = true;
		Karart = false;
		yield return new WaitForSeconds (1f);
		GameObject.Find ("InfoText").SendMessage ("LangThis", "tutoFinal");
		Dark.transform.SetSiblingIndex (0);
		Camera.main.transform.position = GameObject.Find ("FinalPosC").transform.position;
		// An anchor 8 units up with its axis along local X lets the target swing forward and back
		// about that pivot, which Update measures through localEulerAngles.x.
		HingeJoint myJoint = GameObject.FindGameObjectWithTag ("LastTarget").AddComponent<HingeJoint> ();
		myJoint.anchor = new Vector3 (0, 8, 0);
		myJoint.axis = new Vector3 (1, 0, 0);
		myJoint.connectedBody = GameObject.FindGameObjectWithTag ("Player").GetComponent<Rigidbody> ();
	
	}
}
