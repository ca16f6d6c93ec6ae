/*
 * Knocks over struck "tree15" objects by giving them physics, plays a crash clip, and removes them
 * ten seconds later.
 */
using UnityEngine;

public class AgacKiran : MonoBehaviour {

	public AudioClip[] Crash;

	void Start () {
		
	}
	

	
	void OnCollisionEnter (Collision x)
	{
		if(x.transform.root.gameObject.name.Contains("tree15") && x.transform.root.tag!="Terrain"){
			
			// Example: a speed of 0.5 gives 1.6, which passes; anything at or below 0.3125 does
			// not.
			if(GetComponent<Rigidbody>().velocity.magnitude * 3.2f >1){
				// Retagging marks the tree as felled, so the guard above skips it on later hits.
				x.transform.root.tag="Terrain";
				Rigidbody rb =x.transform.root.gameObject.AddComponent<Rigidbody>();
				Destroyer ds = x.transform.root.gameObject.AddComponent<Destroyer>();
				ds.myTime=10f;
				rb.drag=0.5f;
				rb.mass=200f;
				rb.angularDrag =2f;
				GetComponent<AudioSource>().PlayOneShot(Crash[Random.Range(0,Crash.Length)]);
				
			}

		}
	}

}
