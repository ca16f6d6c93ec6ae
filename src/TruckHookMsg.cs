using UnityEngine;

public class TruckHookMsg : MonoBehaviour {

	public float Reach = 10f;

	/// <summary>
	/// Hooks the nearest body within Reach of the truck, other than the truck's own, with a hinge to
	/// the truck's Rigidbody.
	/// </summary>
	void StartSearch ()
	{
		Rigidbody truck = GameObject.FindGameObjectWithTag("Player").GetComponent<Rigidbody>();
		Rigidbody nearest = null;
		float nearestDistance = 0f;
		foreach(Rigidbody body in FindObjectsOfType(typeof(Rigidbody)) as Rigidbody[]){
			float distance = Vector3.Distance(body.transform.position, truck.transform.position);
			if(body.transform.root != truck.transform.root && distance <= Reach && (nearest == null || distance < nearestDistance)){
				nearest = body;
				nearestDistance = distance;
			}
		}

		if(nearest){
			nearest.gameObject.AddComponent<HingeJoint>().connectedBody = truck;
			GameObject.Find("InfoText").SendMessage("LangThis","Hooked");
		}
		else
		{
			GameObject.Find("InfoText").SendMessage("LangThis","NoHook");
		}
	}

}
