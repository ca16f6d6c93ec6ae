/*
 * Spawns one Arrow prefab at this object each time Work is set, hands it the shared Path, Speed
 * and Scale, and tints its first two child meshes with myColor.
 */
using UnityEngine;
using System.Collections;

public class DirectorScript : MonoBehaviour {
	public Transform[] Path;
	public float Speed;
	public Color myColor;
	public float Waiter;
	public float Scale=1f;
	private bool LoopBool;
	public GameObject Arrow;
	public bool Work;

	void Start () {
		LoopBool = true;
	}
	
	void Update () {
		if (Work) {
					// LoopBool stays false for Waiter seconds after a spawn, so a Work request in
					// that window is dropped, because Work is cleared either way.
					if (LoopBool) {
							Trigger ();
					} 
					Work = false;
			}
	}

	void Trigger(){
		LoopBool = false;
		StartCoroutine(loop());
	}

	IEnumerator loop(){
		GameObject myA = (GameObject)Instantiate (Arrow,transform.position,Quaternion.identity);
		myA.GetComponent<ArrowScript> ().Path = Path;
		myA.GetComponent<ArrowScript> ().Speed = Speed;
		myA.GetComponent<ArrowScript> ().ScaleFactor = Scale;
		myA.transform.GetChild (0).GetComponent<MeshRenderer> ().material.color = myColor;
		myA.transform.GetChild (1).GetComponent<MeshRenderer> ().material.color = myColor;
		yield return new WaitForSeconds (Waiter);
		LoopBool = true;
	}
	void OnDrawGizmos(){
		iTween.DrawPath (Path);		
	}
}
