using UnityEngine;

/// <summary>
/// Has nothing beyond an empty Start and Update.
/// </summary>
public class CanvasBoyut : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
