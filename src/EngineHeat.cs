/*
 * Builds engine heat from the player car's throttle and RPM share, cools it in water or after five
 * idle seconds, and drives a meter and icon from Heat/HeatLimit. Going past HeatLimit stalls the
 * car, opens the hood's hinge limits, and eight seconds later marks the game failed. GetinWater
 * and GetoutWater switch the water factor between 1000 and 1.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class EngineHeat : MonoBehaviour {
	private RCCCarControllerV2 myCar;
	public float Heat;
	private float water;
	private bool down;
	private GameObject myKapot;
	public GameObject Mist;
	public GameObject Fiss;
	public Transform HeatMeter;
	public Image HeatFiller;
	public RawImage HeatIc;
	private float HeatLimit;
	private bool MsgOnce;
	private bool Dus;
	private bool BirKereci;
	public AudioClip TissSound;
	public AudioClip TekerSesi;
	// Use this for initialization
	void Start () {
		myCar = GameObject.FindGameObjectWithTag ("Player").GetComponent<RCCCarControllerV2> ();
		water = 1f;
		myKapot = GameObject.Find ("kapot");
		HeatLimit = myCar.HeatLimit;
	}
	
	// Update is called once per frame
	void Update () {
		if (myCar.fwd) {
			// At full throttle and full RPM, front-wheel drive adds 0.25 heat per second, and
			// rear-wheel drive below adds 0.5, twice as fast.
			Heat += ((myCar.motorInput) * (((myCar.EngineRPM / myCar.maxEngineRPM) / 4))*Time.deltaTime);	
		} else if (myCar.rwd) {
			Heat += ((myCar.motorInput) * (((myCar.EngineRPM / myCar.maxEngineRPM) / 2))*Time.deltaTime);	
		}

		// BirKereci starts the five-second idle timer only once per idle stretch; any throttle
		// stops that coroutine by name and clears Dus.
		if (myCar.motorInput == 0f && !BirKereci) {
			Dusur ();
		} else if (myCar.motorInput != 0f) {
			Dus = false;	
			BirKereci = false;
			StopCoroutine ("DusurZaman");
		}

		// Cooling runs in water, or out of water only after five idle seconds have set Dus; in
		// water the first term is 1000·dt², about 0.28 per frame at 60 fps, plus dt/4 scaled by
		// how far throttle is below 1.
		if (water > 1f) {
			Heat -= (Time.deltaTime * water*Time.deltaTime) + ((Time.deltaTime/4f)*(1f-myCar.motorInput));	
		} else if (Dus && water==1f) {
			Heat -= (Time.deltaTime * 1f*Time.deltaTime) + ((Time.deltaTime/4f)*(1f-myCar.motorInput));
		}
		if (Heat < 0f) {
			Heat = 0f;	
		}
		// down keeps EngineDown from running more than once.
		if (Heat > HeatLimit && !down) {
			EngineDown ();	
		}
		HeatIc.color=Color.Lerp (Color.white, Color.red, (Heat/HeatLimit));
		HeatMeter.localScale=new Vector3((Heat / HeatLimit),1f,1f);
		HeatFiller.color = HeatIc.color;
		// Above 90% of the limit the icon pulses and a warning is sent, at most once every ten
		// seconds through MsgOnce.
		if ((Heat / HeatLimit) > 0.9) {
		HeatIc.transform.localScale=new Vector3(0.37f + Mathf.PingPong(Time.time,0.1f),0.85f + Mathf.PingPong(Time.time,0.1f),0.85f);
				if (!MsgOnce) {
						msgSend ();
				}
		}
		else if (HeatIc.transform.localScale.x!=0.37) {
			HeatIc.transform.localScale=new Vector3(0.37f,0.85f,0.85f);
		}
	}
	void msgSend(){
		MsgOnce = true;
		GameObject.Find ("InfoText").SendMessage ("LangThis", "HeatHigh");
		StartCoroutine (msgCount());

	}
	IEnumerator msgCount(){
		yield return new WaitForSeconds (10f);
		MsgOnce = false;
	}
	void GetinWater(){
		water = 1000f;
		if ((Heat/HeatLimit) > 0.2f) {
			Instantiate (Fiss,myKapot.transform.position,Quaternion.identity);
			GetComponent<AudioSource> ().PlayOneShot (TissSound);
		}
	}
	void GetoutWater(){
		water = 1f;
	}
	void EngineDown(){
		down = true;
		myCar.canControl=false;
		myCar.EngineRPM=0f;
		GameObject.FindGameObjectWithTag ("CamObject").SendMessage ("GetPos",new Vector3(0f,1f,4f));
		GameObject.FindGameObjectWithTag ("CamObject").SendMessage ("GetRot",new Vector3(0f,180f,4f));
		GameObject myMist=(GameObject)Instantiate(Mist,myKapot.transform.position,Quaternion.identity);
		myMist.transform.parent = myCar.transform;
		if (myKapot.GetComponent<HingeJoint> ()) {
			HingeJoint myL = myKapot.GetComponent<HingeJoint> ();
			JointLimits myLim = myL.limits;
			myLim.min = 70f;
			myLim.bounciness = 0f;
			myLim.bounceMinVelocity = 0f;
			myLim.max = 90f;
			myL.limits = myLim;
		}
		StartCoroutine (GameCount());
	}
	IEnumerator GameCount(){
		yield return new WaitForSeconds (8f);
		GameObject.FindGameObjectWithTag ("GameController").GetComponent<PauseResumeMenu> ().GameFailed = true;
	}
	void Dusur(){
		BirKereci = true;
		StartCoroutine ("DusurZaman");
	}
	IEnumerator DusurZaman(){
		yield return new WaitForSeconds (5f);
		if (BirKereci) {
						BirKereci = false;
						Dus = true;
				}
	}
}
