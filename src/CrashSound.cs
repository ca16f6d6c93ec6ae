/*
 * Plays a random rock or wood crash clip when colliding with objects whose root name contains
 * "Rock" or "tree".
 */
using UnityEngine;

public class CrashSound : MonoBehaviour {

	public AudioClip [] Rocks;
	public AudioClip [] Woods;
	// Use this for initialization
	void Start () {
	
		// Full spatial blend makes the clips sound from this position in 3D.
		GetComponent<AudioSource>().spatialBlend=1f;

	}

	void OnCollisionEnter (Collision x)
	{
		if(x.gameObject.transform.root.gameObject.name.Contains("Rock")){
			GetComponent<AudioSource>().PlayOneShot(Rocks[Random.Range(0,Rocks.Length)]);
		}

		// Checked separately, so a name containing both words plays both clips.
		if(x.gameObject.transform.root.gameObject.name.Contains("tree")){
			GetComponent<AudioSource>().PlayOneShot(Woods[Random.Range(0,Woods.Length)]);
		}

	}
}
