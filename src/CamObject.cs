/*
 * Eases the camera object's local position and rotation toward target values set by other scripts,
 * with a lock that pulls it to a fixed point and a reverse mode that temporarily faces backwards.
 */
using UnityEngine;

public class CamObject : MonoBehaviour {

	public Vector3 myPos;
	public Vector3 myRot;
	private Vector3 ReverseTemp;
	private float rotx;
	private float roty;
	private float rotz;
	public bool camLock;
	public bool Reversing;
	// Use this for initialization
	void Start () {
		// Targets start at the current pose, so nothing moves until a target is changed.
		myPos = transform.localPosition;
		myRot = transform.localEulerAngles;
	}

	// Update is called once per frame
	void Update () {

		if(!camLock){
			if(myPos != transform.localPosition){
				transform.localPosition = Vector3.Lerp(transform.localPosition , myPos , Time.deltaTime * 2);
			}
		}
		else
		{
			// While locked, myPos is ignored and the object eases to (0,2,0).
			transform.localPosition = Vector3.Lerp(transform.localPosition,new Vector3(0,2,0),Time.deltaTime * 5);
		}

		if(myRot!=transform.localEulerAngles)
		{
			// Each Euler angle is eased separately from its own stored value, which starts at
			// zero, so the first frames turn from (0,0,0) toward myRot.
			roty = Mathf.Lerp (roty , myRot.y , Time.deltaTime * 10);
			rotx = Mathf.Lerp (rotx , myRot.x , Time.deltaTime * 10);
			rotz = Mathf.Lerp (rotz , myRot.z , Time.deltaTime * 10);
		
		
			transform.localEulerAngles = new Vector3(rotx , roty , rotz);
		}

	}

	void GetPos (Vector3 x)
	{
		myPos = x;
	}

	void GetRot (Vector3 x)
	{
		if(!Reversing){
		myRot = x;
		}
		else
		{
			// While reversing, new targets are held back so Forward restores the latest one.
			ReverseTemp=x;
		}

	}

	void Reverse()
	{
		if(!Reversing){
			ReverseTemp = myRot;
			myRot = new Vector3(0,180,0);
			Reversing=true;
		}

	}

	void Forward()
	{
		if(Reversing){
			Reversing=false;
			myRot = ReverseTemp;
		}
	}



}
