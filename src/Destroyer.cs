/*
 * Destroys its object myTime seconds after it starts.
 */
using UnityEngine;
using System.Collections;

public class Destroyer : MonoBehaviour {

	public float myTime;
	// Use this for initialization
	void Start () {
		// Start runs after the adding code sets myTime in the same frame, so that value is used.
		StartCoroutine(DestroyMe());

	}

	IEnumerator DestroyMe()
	{
		yield return new WaitForSeconds(myTime);
		Destroy(gameObject);
	}

}
