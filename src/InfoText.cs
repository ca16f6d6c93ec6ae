using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class InfoText : MonoBehaviour {

	// One line a key; a key without a line shows the key itself.
	private static readonly Dictionary<string, string> Texts = new Dictionary<string, string> {
		{"CamLocked", "Camera locked."},
		{"CamUnlocked", "Camera unlocked."},
		{"HeatHigh", "The engine is overheating!"},
		{"tutoFinal", "Pull the tree down."},
		{"GameFinished", "Level complete!"},
		{"GameFailed", "Level failed."},
		{"Hooked", "Hooked."},
		{"NoHook", "Nothing in reach to hook."}
	};

	void LangThis (string key)
	{
		string line;
		GetComponent<Text>().text = Texts.TryGetValue(key, out line) ? line : key;
	}

}
