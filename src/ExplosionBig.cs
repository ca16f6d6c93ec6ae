/*
 * When the player enters the trigger, sets off a timed explosion: the first sound, then one second
 * later the second sound and child 0 enabled, then 0.1 s later a camera shake and explosion forces
 * on every listed rigidbody.
 */
using UnityEngine;
using System.Collections;

public class ExplosionBig : MonoBehaviour {
	public bool Patlat;
	public bool Once;
	public Rigidbody[] myObjects;
	public float force;
	public float radius;
	private float Shaker;
	public AudioClip[] Sounds;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (Patlat && !Once) {
			Explosion ();	
		}
		if(Shaker>0f){
			// Shake amplitude starts at 0.5 and falls by 0.2 per second, so it fades out in 2.5
			// seconds.
			Shaker=Mathf.MoveTowards(Shaker,0f,Time.deltaTime/5f);
			Camera.main.transform.position=Camera.main.transform.position+Random.insideUnitSphere*Shaker;
		}
	}
	void Explosion(){
		Once = true;
		GetComponent<AudioSource> ().PlayOneShot (Sounds [0]);
		StartCoroutine (InComing());
	}
	IEnumerator InComing(){
		yield return new WaitForSeconds (1f);
		GetComponent<AudioSource> ().PlayOneShot (Sounds [1]);
		transform.GetChild (0).gameObject.SetActive (true);
		yield return new WaitForSeconds (0.1f);
		Shaker = 0.5f;

		for (int i=0; i<myObjects.Length; i++) {
			// Bodies are made non-kinematic first, since forces have no effect on kinematic
			// rigidbodies.
			myObjects[i].isKinematic=false;
			// The force is multiplied by the physics step, so the impulse does not depend on frame rate.
			myObjects[i].AddExplosionForce(force*Time.fixedDeltaTime,transform.position,radius);
		}
	}
	void OnTriggerEnter(Collider x){
		if (x.gameObject.tag=="Player") {
			Patlat=true;	
		}
	}
}
