using UnityEngine;

public class ArrowChild : MonoBehaviour {

	/// <summary>
	/// Runs once per camera that is about to render this object.
	/// </summary>
	void OnWillRenderObject()
	{
		transform.parent.GetComponent<DirectorScript>().Work=true;
	}

}
