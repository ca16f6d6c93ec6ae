using UnityEngine;

public class PauseResumeMenu : MonoBehaviour {

	public bool pause;
	public bool GameFinished;
	public bool GameFailed;
	private bool Said;

	// Update is called once per frame
	void Update () {
		// A finished or failed game pauses and says so once through InfoText.
		if(GameFinished || GameFailed){
			pause=true;
			if(!Said){
				Said=true;
				GameObject.Find("InfoText").SendMessage("LangThis", GameFinished ? "GameFinished" : "GameFailed");
			}
		}

		// Game time stands still while paused.
		Time.timeScale = pause ? 0f : 1f;
	}

}
