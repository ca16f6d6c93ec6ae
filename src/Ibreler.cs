/*
 * Turns a needle about local X by a share times maksAngle; RPM eases toward its share, and speed
 * uses speed over maxRec directly.
 */
using UnityEngine;

public class Ibreler : MonoBehaviour {
	public float maksAngle;
	public bool RPM;
	public bool Speed;
	private float myVal;
	public RCCCarControllerV2 myCar;
	void Start () {
		if (!Speed && !RPM) {
			Debug.LogError("Ibreyi seçmedin");	
		}
		myCar = GameObject.FindGameObjectWithTag ("Player").GetComponent<RCCCarControllerV2> ();
	}
	
	// Update is called once per frame
	void Update () {
		// When both flags are set, Speed wins because it is assigned last.
		if (RPM) {
			myVal=Mathf.Lerp(myVal,myCar.EngineRPM/myCar.maxEngineRPM,Time.deltaTime*3f);
		}
		if (Speed) {
			myVal=myCar.speed/myCar.maxRec;
		}
		transform.localEulerAngles=new Vector3(myVal*maksAngle,0,0);
	}
}
