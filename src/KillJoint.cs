/*
 * On the first player entry, removes JeepSink's ConfigurableJoint and the CubeLiner object and
 * shifts to High. After a second it blacks out the screen and teleports the car to child 0's pose,
 * then clears the screen 1.5 seconds later.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class KillJoint : MonoBehaviour {
	bool Once;
	public GearShifter myS;
	void OnTriggerEnter(Collider x){
		if (x.gameObject.tag == "Player" && !Once) {
			Once=true;
			Destroy(GameObject.Find("JeepSink").GetComponent<ConfigurableJoint>());
			Destroy(GameObject.Find("CubeLiner").gameObject);
			StartCoroutine(Say());
		}
	}
	IEnumerator Say(){
		myS.SendMessage ("High");
		yield return new WaitForSeconds (1f);
		GameObject.Find("MenuDarkPanel").GetComponent<Image>().color=new Color (0,0,0,1);
		GameObject.FindGameObjectWithTag ("Player").GetComponent<RCCCarControllerV2> ().canControl = false;
		// Control is off and the body kinematic during the move, so the car is placed at the
		// marker pose before physics resumes.
		GameObject.FindGameObjectWithTag ("Player").GetComponent<Rigidbody> ().isKinematic = true;
		GameObject.FindGameObjectWithTag ("Player").transform.position = transform.GetChild (0).transform.position;
		GameObject.FindGameObjectWithTag ("Player").transform.rotation = transform.GetChild (0).transform.rotation;
		GameObject.FindGameObjectWithTag ("Player").GetComponent<RCCCarControllerV2> ().canControl = true;
		GameObject.FindGameObjectWithTag ("Player").GetComponent<Rigidbody> ().isKinematic = false;
		yield return new WaitForSeconds (1.5f);
		GameObject.Find("MenuDarkPanel").GetComponent<Image>().color=new Color (0,0,0,0);
	}
}
