/*
 * Moves the object along an iTween path from start to end, grows then shrinks it, and destroys it
 * on arrival.
 */
using UnityEngine;

public class ArrowScript : MonoBehaviour {

	public Transform[] Path;
	public float Speed;
	public float ScaleFactor;
	private float Pos;
	private float Scaler;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Pos is the path fraction, 0 at start and 1 at the end.
		Pos = Pos + Speed * Time.deltaTime;

		transform.position = iTween.PointOnPath(Path, Pos);
		transform.LookAt(iTween.PointOnPath(Path, Pos+0.01f));

		// Triangle scale: Pos 0.25 gives half of ScaleFactor, 0.5 gives the full value, 0.75 gives
		// half again.
		if(Pos<=0.5f){
			Scaler = ScaleFactor * Pos * 2;
		}
		else
		{
			Scaler = ScaleFactor * (1-Pos) * 2;
		}


		// Keeps only the yaw from LookAt, so the object stays level.
		transform.localEulerAngles = new Vector3(0,transform.localEulerAngles.y,0);

		transform.localScale = new Vector3(Scaler,Scaler,Scaler);

		if(Pos>=1)
		{
			Destroy(gameObject);
		}

	}
}
