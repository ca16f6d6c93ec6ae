using UnityEngine;

public class Agac : MonoBehaviour {

	/// <summary>
	/// Frees the tree to fall; a tree without a Rigidbody gets one.
	/// </summary>
	void Get ()
	{
		Rigidbody myBody = GetComponent<Rigidbody>();
		if(!myBody){
			myBody = gameObject.AddComponent<Rigidbody>();
		}
		myBody.isKinematic=false;
	}

}
