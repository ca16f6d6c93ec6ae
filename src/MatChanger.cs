using UnityEngine;

public class MatChanger : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Lowers the alpha so the truck shows through what blocks the view.
		Color myColor = GetComponent<MeshRenderer>().material.color;
		GetComponent<MeshRenderer>().material.color = new Color(myColor.r, myColor.g, myColor.b, 0.3f);
	}

}
