/*
 * On the first player entry, releases the DusecekKaya rigidbody, plays its sound and shakes the
 * camera, then after five seconds makes the rock kinematic again.
 */
using UnityEngine;
using System.Collections;

public class FellRockTarik : MonoBehaviour {
	bool once;
	bool shake;
	float shaker;

	void Update () {
		if (shake) {
			Camera.main.transform.position=Camera.main.transform.position + Random.insideUnitSphere*shaker;
			// Amplitude 0.15 drops by 0.1 per second, reaching zero after 1.5 seconds of the
			// five-second shake.
			shaker=Mathf.MoveTowards(shaker,0f,Time.deltaTime/10f);
		}
	}	
	void OnTriggerEnter(Collider x){
		if (x.gameObject.tag == "Player" && !once) {
			once=true;
			shake=true;
			GameObject.Find("DusecekKaya").GetComponent<Rigidbody>().isKinematic=false;
			GameObject.Find("DusecekKaya").GetComponent<AudioSource>().Play();
			shaker=0.15f;
			StartCoroutine(Say());
		}
	}
	IEnumerator Say(){
		yield return new WaitForSeconds (5f);
		shake = false;
		GameObject.Find ("DusecekKaya").GetComponent<Rigidbody> ().isKinematic = true;
	}
}
