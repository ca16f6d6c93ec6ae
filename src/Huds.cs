/*
 * Each frame, while the player car exists, writes the gear (counted from 1), the floored speed, a
 * pitch indicator, and an RPM bar scaled to the share of maximum RPM.
 */
using UnityEngine;
using UnityEngine.UI;
public class Huds : MonoBehaviour {
	public RCCCarControllerV2 myCar;
	public Text shiftText;
	public Text speedText;
	public Text stateText;
	public Transform StateAngler;
	public Transform RPM;
	// Use this for initialization
	void Start () {
		myCar = GameObject.FindGameObjectWithTag ("Player").GetComponent<RCCCarControllerV2> ();
	}
	
	// Update is called once per frame
	void Update () {
		if (myCar) {
			shiftText.text = (myCar.currentGear + 1).ToString ();
			speedText.text = Mathf.FloorToInt (myCar.speed).ToString ();
			// The indicator turns opposite to the car's pitch.
			StateAngler.localEulerAngles=new Vector3(0f,0f,-myCar.transform.localEulerAngles.x);
			RPM.localScale=new Vector3((myCar.EngineRPM / myCar.maxEngineRPM),1f,1f);
		}
	}
}
