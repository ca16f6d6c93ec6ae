/*
 * Tracks the car's remaining hit points as the X scale of this object and, when they reach the
 * floor of 1, blows up the player car, disables its controls and fails the game after two seconds.
 */
using UnityEngine;
using System.Collections;

public class CarDamage : MonoBehaviour {

	public float CarDamages;
	private float CarFull;
	private bool Once;
	public AudioClip Explo;
	public GameObject Expor;
	public GameObject Fire;
	// Use this for initialization
	void Start () {
		// The starting value is the full amount used for the bar ratio.
		CarFull = CarDamages;
	}
	
	// Update is called once per frame
	void Update () {
		// Clamped at 1, so the bar never shrinks to zero: with CarFull 10 the smallest width is
		// 0.1.
		if(CarDamages<1)
		{
			CarDamages=1;
		}

		// Example: CarFull 10 and four hits leave 6, giving an X scale of 0.6.
		transform.localScale = new Vector3(CarDamages/CarFull,transform.localScale.y,transform.localScale.z);

		// Once makes the explosion happen a single time even though the value stays at 1.
		if(CarDamages == 1 && !Once){
			Once=true;
			CarKiller();
		}

	}

	void CarKiller()
	{
		Instantiate(Expor,GameObject.FindGameObjectWithTag("Player").transform.position,Quaternion.identity);
		GameObject myFire = (GameObject)Instantiate(Fire,GameObject.FindGameObjectWithTag("Player").transform.position,Quaternion.identity);
		myFire.transform.parent =GameObject.FindGameObjectWithTag("Player").transform;
		GameObject.FindGameObjectWithTag("Player").GetComponent<Rigidbody>().AddExplosionForce(45000000 * Time.deltaTime,GameObject.FindGameObjectWithTag("Player").transform.position - new Vector3(0,1,1),20);
		GameObject.FindGameObjectWithTag("Player").GetComponent<RCCCarControllerV2>().canControl=false;
		GetComponent<AudioSource>().PlayOneShot(Explo);
		StartCoroutine(Wait());
	}

	/// <summary>
	/// The two-second delay lets the explosion play before the failure flag is set.
	/// </summary>
	IEnumerator Wait()
	{
		yield return new WaitForSeconds(2);
		GameObject.Find("GameCanvas").GetComponent<PauseResumeMenu>().GameFailed=true;
	}

	public void BulletTime()
	{
		CarDamages=CarDamages-1;
	}

}
