	/*
	 * Shows frames per second from a frame time average that moves 10% toward each new value, and
	 * destroys itself when no text is set.
	 */
	using UnityEngine;
	using UnityEngine.UI;
	public class FpsShow : MonoBehaviour {

		float deltaTime;
		public Text mytext;
		float msec;
		float fps;

	
		void Update () {
		if (mytext) {
						deltaTime += (Time.deltaTime - deltaTime) * 0.1f;
						msec = deltaTime * 1000.0f;
						fps = 1.0f / deltaTime;
						mytext.text = fps.ToString (".0");
				} else {
				Destroy (this.gameObject);	
				}
		}
	}
