/*
 * Draws an editor-only sphere gizmo whose radius is half the object's Y scale.
 */
using UnityEngine;

public class AreaColor : MonoBehaviour {

	public Color myColor;

	// Use this for initialization
	void Start () {
	
	}
	

	void OnDrawGizmos() {
		Gizmos.color = myColor;
		
		Gizmos.DrawSphere(transform.position, transform.localScale.y/2);
	}

	void OnDrawGizmosSelected() {
		// A green wire sphere is drawn over the fill while selected.
		Gizmos.color = Color.green;
		Gizmos.DrawWireSphere(transform.position, transform.localScale.y/2);
	}

}
