/*
 * Switches fog and every low-pass filter between underwater and normal settings each frame when
 * the Quality setting is at least 2, and toggles the audio listener from the Audio setting.
 */
using UnityEngine;

public class CamUnderWater : MonoBehaviour {

	public bool UnderWater;
	public Color FogUnderWater;
	public Color FogStandart;
	public float UnderWaterFogDist;
	public float NormalFogDist;
	public float UnderCutOff;
	public float OverCutOff;
	public float UnderWaterResonence;
	public float OverWaterResonance;
	private AudioLowPassFilter[] mySounds;

	// Use this for initialization
	void Start () {
		// Child 0 is the underwater object; it is shown only while UnderWater is set.
		transform.GetChild(0).gameObject.SetActive(false);

		// The scene's fog values at start become the normal values restored on surfacing.
		FogStandart = RenderSettings.fogColor;
		NormalFogDist = RenderSettings.fogDensity;

		// Above water the filters get a 5000 Hz cutoff and a resonance of 1.
		OverCutOff = 5000;
		OverWaterResonance = 1;

		// Only filters present at Start are collected; ones created later are not updated.
		mySounds = FindObjectsOfType(typeof(AudioLowPassFilter)) as AudioLowPassFilter[];
	}
	// Update is called once per frame
	void Update () {
		// Below quality 2 nothing here runs, so fog and filters keep their last values.
		if(PlayerPrefs.GetInt("Quality")>=2){
			if(UnderWater){

				transform.GetChild(0).gameObject.SetActive(true);
				RenderSettings.fogDensity = UnderWaterFogDist;
				RenderSettings.fogColor = FogUnderWater;
				
				for(int I =0; I<mySounds.Length ; I++)
				{
					mySounds[I].cutoffFrequency=UnderCutOff;
					mySounds[I].lowpassResonanceQ=UnderWaterResonence;
				}
				
			}
			else
			{
				transform.GetChild(0).gameObject.SetActive(false);
				RenderSettings.fogDensity = NormalFogDist;
				RenderSettings.fogColor = FogStandart;
				for(int I =0; I<mySounds.Length ; I++)
				{
					mySounds[I].cutoffFrequency=OverCutOff;
					mySounds[I].lowpassResonanceQ=OverWaterResonance;
				}
			}
			
		}
	}

	public void AudioSet()
	{

		
		// Any value other than 1, including the default when unset, disables the listener.
		if(PlayerPrefs.GetInt("Audio")==1){
			GetComponent<AudioListener>().enabled=true;
		}
		else
		{
			GetComponent<AudioListener>().enabled=false;
		}


	}

}
