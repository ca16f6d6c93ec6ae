using UnityEngine;

public class Agaclar : MonoBehaviour {

	private bool Hit;
	private float MyLimit;
	private float MyLStart;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Any rigidbody contact unfreezes every child and sends it Get, so each child needs a Get
	/// receiver.
	/// </summary>
	void OnCollisionEnter (Collision x)
	{
		if(x.gameObject.GetComponent<Rigidbody>()!=null){
			for(int I =0; I<transform.childCount;I++)
			{
				transform.GetChild(I).gameObject.isStatic=false;
				transform.GetChild(I).gameObject.SendMessage("Get");
			}
		gameObject.isStatic=false;
		}

	}
	
}
