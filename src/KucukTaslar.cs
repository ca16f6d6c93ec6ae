/*
 * Once parented, reads the wheel from its grandparent's TekerScripti; after that wheel has spent 5
 * to 14 seconds in total above 10 rpm, it releases and shows child 0 and destroys itself.
 */
using UnityEngine;

public class KucukTaslar : MonoBehaviour {
	private WheelCollider myWheel;
	private float myTimer;
	private float myLimit;
	void Start () {
		myLimit = Random.Range (5, 15);
	}
	
	// Update is called once per frame
	void Update () {
		if (myWheel) {
			if (myWheel.rpm > 10f) {
					myTimer += Time.deltaTime;	
				}
				if (myTimer > myLimit && transform.childCount!=0) {
					transform.GetChild(0).gameObject.SetActive(true);
					transform.GetChild(0).transform.parent=transform.parent;
					Destroy(this.gameObject);			
				}
		} else {
			if(transform.parent!=null){
				myWheel=transform.parent.transform.parent.GetComponent<TekerScripti>().myWheel;
			}
		}
	}
}
