using UnityEngine;
using System.Collections;
using GoogleMobileAds.Api;  // Importing GoogleMobileAds namespace
using System;

public class ReklamInterstitial : MonoBehaviour 
{
	InterstitialAd reklamObjesi;
	
	
	void Start() {                                // Called when the component is initialized
		reklamObjesi = new InterstitialAd("ca-app-pub-0000000000000000/0000000000");                                       // Initialize the reklamObjesi instance      
		AdRequest reklam = new AdRequest.Builder().Build();         // Initialize the Ad request instance
		reklamObjesi.OnAdClosed += HandleAdClosed;
		reklamObjesi.LoadAd(reklam);                              // Load the reklamObjesi
	}
	
	
	/// <summary>
	/// Goes straight to the Loading scene if no ad is ready; otherwise HandleAdClosed loads it once
	/// the ad closes.
	/// </summary>
	void Show() {                              // Method to show the interstitial reklamObjesi that we just loaded
		if (reklamObjesi.IsLoaded()) {         // Checks if the reklamObjesi is loaded
			reklamObjesi.Show();               // Shows the reklamObjesi
		}
		else
		{
			Application.LoadLevel("Loading");
		}
	}
	
	

	void Update () {
		
		
	}
	
	/// <summary>
	/// Waits frame by frame until the ad loads, with no timeout.
	/// </summary>
	IEnumerator ReklamiGoster()
	{
		while(!reklamObjesi.IsLoaded())
		{
			yield return null;
		}
		reklamObjesi.Show();
	}
	
	public void HandleAdClosed(object sender, EventArgs args)
	{
		Application.LoadLevel("Loading");
	}
	
		
	
}
