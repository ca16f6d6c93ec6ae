/*
 * Fires a projectile with slight random spread, which lives for five seconds at most and leaves a
 * hole object where it hits.
 */
using UnityEngine;
using System.Collections;

public class Bullet : MonoBehaviour {

	public GameObject[] Holes;
	public float Force;
	// Use this for initialization
	void Start () {
		// Adds up to 8 degrees of random tilt on X and Z.
		transform.localEulerAngles = new Vector3(transform.localEulerAngles.x+Random.Range(-8f,8f),
		                                         transform.localEulerAngles.y,transform.localEulerAngles.z+Random.Range(-8f,8f));

		GetComponent<Rigidbody>().AddForce(Force * transform.forward * Time.deltaTime);
		StartCoroutine(DeathTimer());
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Removes bullets that never collide.
	/// </summary>
	IEnumerator DeathTimer()
	{
		yield return new WaitForSeconds(5);
		Destroy(gameObject);
	}
	
	void OnCollisionEnter (Collision x)
	{
		ContactPoint contact = x.contacts[0];
		Quaternion rot = Quaternion.FromToRotation(Vector3.up,contact.normal);

		// A hit on anything under the "Player" root counts as a car hit.
		if(x.gameObject.transform.root.gameObject.tag=="Player"){
			// Holes[0] is used for the car; it is turned 180 degrees on Y and parented to the
			// struck transform so it moves with it.
			GameObject Ho = (GameObject) Instantiate(Holes[0],transform.position , transform.rotation);
			Ho.transform.localEulerAngles = new Vector3(Ho.transform.localEulerAngles.x,Ho.transform.localEulerAngles.y+180,Ho.transform.localEulerAngles.z);
			Ho.transform.parent = x.transform;
			x.gameObject.transform.root.gameObject.GetComponent<Rigidbody>().AddForce(transform.forward * 5000 * Time.deltaTime);
			// Takes one point from the CarDamage counter through its BulletTime method.
			GameObject.Find("CarDamage").SendMessage("BulletTime");
			Destroy(gameObject);
		}
		else
		{
			// Int Random.Range excludes its upper bound, so this picks Holes[1] or Holes[2].
			GameObject Ho = (GameObject) Instantiate(Holes[Random.Range(1,3)],transform.position , transform.rotation);
			Ho.transform.localEulerAngles = new Vector3(Ho.transform.localEulerAngles.x,Ho.transform.localEulerAngles.y+180,Ho.transform.localEulerAngles.z);
			Destroy(gameObject);
		}

	}

}
