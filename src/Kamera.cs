/*
 * Switches the main camera between an inside view pinned to CamInnerPos and an outside
 * SmoothFollow view, toggled by the InOut message. Outside, it raycasts toward a point three units
 * ahead of the car and marks whatever blocks the ray, along with its meshed children, with
 * MatChanger.
 */
using UnityEngine;
using UnityStandardAssets.Utility;
public class Kamera : MonoBehaviour {
	RaycastHit hit;
	public Transform Car;
	public bool Inside;
	public Transform CamInnerPos;
	public float yrot;
	public float xrot;
	// Use this for initialization
	void Start () {
		Car = GameObject.FindGameObjectWithTag ("Player").transform;
	}
	void InOut(){
		Inside = !Inside;
	}
	void Update () {
		if (Inside) {
			GameObject.Find("OutCamKills").transform.GetChild(0).gameObject.SetActive(true);
			if(GetComponent<SmoothFollow>()){
				GetComponent<SmoothFollow>().enabled=false;	
			}
			// On entering, the camera is parented to CamInnerPos to copy its pose, then reparented
			// to CamInnerPos's parent so it keeps that pose relative to it.
			if (!transform.parent) {
				transform.parent=CamInnerPos.transform;
				transform.localPosition=Vector3.zero;
				transform.localEulerAngles=Vector3.zero;
				transform.parent=transform.parent.transform.parent;
			} else {
				if(yrot>359f){
					yrot=0;	
				}
				transform.localEulerAngles=new Vector3(xrot,CamInnerPos.localEulerAngles.y,CamInnerPos.localEulerAngles.z);
			}
		} else {
			GameObject.Find("OutCamKills").transform.GetChild(0).gameObject.SetActive(false);
			if(transform.parent){
				transform.parent=null;	
			}
			if(!GetComponent<SmoothFollow>().enabled){
				GetComponent<SmoothFollow>().enabled=true;	
			}
			if(Physics.Raycast(transform.position, Car.position+Car.forward*3 - transform.position, out hit)) {
				if(hit.transform.gameObject.tag != "Player" && hit.transform.gameObject.tag != "Water" && hit.transform.gameObject.transform.root.gameObject.tag != "Player" && hit.transform.gameObject.tag!="Terrain"){
					GameObject x=hit.transform.gameObject;
					if(!x.GetComponent<Rigidbody>() && x.transform.parent!=null){
						x=x.transform.parent.gameObject;
					}
					if(x.GetComponent<MeshRenderer>()!=null){
						if(!x.GetComponent<MatChanger>()){
							// Layer 2 is Unity's built-in Ignore Raycast layer, so a marked object
							// no longer blocks later casts; the MatChanger check keeps the
							// component from being added twice.
							x.layer=2;
						x.AddComponent<MatChanger>();				
						}
					}
					for(int i=0;i<x.transform.childCount;i++){
						if(x.transform.GetChild(i).GetComponent<MeshRenderer>()!=null && !x.transform.GetChild(i).GetComponent<MatChanger>()){
							x.transform.GetChild(i).gameObject.layer=2;
							x.transform.GetChild(i).gameObject.AddComponent<MatChanger>();
						}
					}
				}
			}
		}
	}
}
