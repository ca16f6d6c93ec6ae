/*
 * Runs a challenge timer with an animated spinner, and when the player reaches this trigger stops
 * the timer, keeps the best time per level and state, reports a score if signed in, and stops the
 * car and game.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;


public class ChallangeFinisher : MonoBehaviour {

	public UnityEngine.UI.Text myText;
	public UnityEngine.UI.RawImage Im1;
	public UnityEngine.UI.RawImage Im2;

	public UnityEngine.UI.Image myFill;
	public string AchivCode;
	public Font myFont;
	private float Count;
	private bool Once;

	// Use this for initialization
	void Start () {
		// Turns on the timer display and finds its UI parts by name.
		GameObject.Find("Sayacs").transform.GetChild(0).gameObject.SetActive(true);
		myText = GameObject.Find("FilText").GetComponent<UnityEngine.UI.Text>();
		Im1 = GameObject.Find("Rotate1").GetComponent<UnityEngine.UI.RawImage>();
		Im2 = GameObject.Find("Rotate2").GetComponent<UnityEngine.UI.RawImage>();
		myFill = GameObject.Find("FillerT").GetComponent<UnityEngine.UI.Image>();
	
	}
	
	// Update is called once per frame
	void Update () {

		// The timer freezes once the finish has been reached.
		if(!Once){
		Count += Time.deltaTime;
		}

		// Reversing direction at 0 and 1 makes the fill sweep back and forth once per second.
		if(myFill.fillAmount==1){
			myFill.fillClockwise=true;
		}

		if(myFill.fillAmount==0){
			myFill.fillClockwise=false;
		}

		if(!myFill.fillClockwise){
			myFill.fillAmount +=Time.deltaTime;
		}
		else
		{
			myFill.fillAmount -=Time.deltaTime;
		}

		Im1.transform.Rotate(0,0,Time.deltaTime * 160);
		Im2.transform.Rotate(0,0,Time.deltaTime * 80);
			
		// Shown as minutes and seconds: 65.4 becomes 01:05.
		myText.text = ((int)Count/60).ToString("00")+":"+((int)Count%60).ToString("00");

	}

	void OnTriggerEnter (Collider x)
	{
		if(x.gameObject.tag=="Player" && !Once){
			Once=true;

			// The saved time is read with the current time as default, so a first finish always
			// saves; the key joins level and state, for example level 3 with state 1 gives
			// "Challange31".
			if(PlayerPrefs.GetFloat("Challange"+Application.loadedLevel + PlayerPrefs.GetInt("LevelState"),Count) >= Count)
			{
				// A lower or equal time replaces the stored one, keeping the best time.
				PlayerPrefs.SetFloat("Challange"+Application.loadedLevel + PlayerPrefs.GetInt("LevelState"),Count);
			}

			if(AchivCode!=null && Social.localUser.authenticated){
				// The score is the time in thousandths of a second: 65.4 seconds gives 65400.
				Social.ReportScore(Mathf.FloorToInt(Count*1000), AchivCode,(bool success) => { if (success) { } });
			}

			GameObject.FindGameObjectWithTag("Player").GetComponent<RCCCarControllerV2>().canControl=false;
			GameObject.FindGameObjectWithTag("Player").GetComponent<Rigidbody>().velocity = Vector3.zero;
			// Marks the game as finished and paused on the menu script.
			GameObject.Find("GameCanvas").GetComponent<PauseResumeMenu>().GameFinished=true;
			GameObject.Find("GameCanvas").GetComponent<PauseResumeMenu>().pause=true;


		}

	}

}
