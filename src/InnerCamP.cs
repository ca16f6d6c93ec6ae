using UnityEngine;
using UnityStandardAssets.Utility;
public class InnerCamP : MonoBehaviour {
	public float Roty;
	private float yrot;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Roty is clamped to plus or minus 89 after the lerp, so one frame may ease toward an
		// out-of-range value.
		yrot=Mathf.Lerp(yrot,Roty,Time.deltaTime*2f);      
		if (Roty > 90f) {
						Roty = 89f;	
				}
		if (Roty< -90f) {
			Roty = -89f;	
			}
		transform.localEulerAngles = new Vector3(transform.localEulerAngles.x,yrot,transform.localEulerAngles.z);
	}
}
