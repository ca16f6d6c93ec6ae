/*
 * Turns a held UI press into a value ramping between 0 and 1.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class RCCUIController : MonoBehaviour, IPointerDownHandler, IPointerUpHandler {

	public float input;
	private bool pressing = false;
	public float sensitivity = 3f;
	
	public void OnPointerDown(PointerEventData eventData) {
		
		pressing = true;
		
	}
	
	public void OnPointerUp(PointerEventData eventData) {
		
		pressing = false;
		
	}
	
	void Update () {
		
		// At the default sensitivity of 3, input goes from 0 to 1 in about a third of a second,
		// and falls back as fast once released.
		if (pressing)
			input += Time.deltaTime * sensitivity;
		else
			input -= Time.deltaTime * sensitivity;
		
		if (input < 0f)
			input = 0f;
		
		if (input > 1f)
			input = 1f;
		
	}
	
}
