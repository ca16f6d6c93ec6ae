using UnityEngine;

public class CheckVisible : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Logs once per camera that is about to render this object.
	/// </summary>
	void OnWillRenderObject()
	{
		print("rendered");
	}
}
