using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(RCCDashboardInputs))]
public class RCCUIDashboardDisplay : MonoBehaviour {

	private RCCDashboardInputs inputs;									//	Main inputs of the RCC dashboard.

	public Text RPMLabel;												//	RPM value as text.
	public Text KMHLabel;												//	KM/H value as text.
	public Text GearLabel;												//	Gear value as text.
	
	void Start () {
		
		inputs = GetComponent<RCCDashboardInputs>();
		
	}
	
	void Update () {
		
		RPMLabel.text = inputs.RPM.ToString("0");
		KMHLabel.text = inputs.KMH.ToString("0");
		// Gear is zero-based, so gear 0 shows as 1; any negative value shows R.
		GearLabel.text = (inputs.Gear >= 0) ? (inputs.Gear + 1).ToString("0") : "R";
		
	}

}
