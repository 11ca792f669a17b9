/*
 * Switches a light and its flame objects on or off together; isOn makes each switch act only once
 * per change of state.
 */
using UnityEngine;

public class LightController : MonoBehaviour {

	public float turnedOn;
	public float turnedOff;
	public bool isOn;
	public GameObject[] flames;
	public Light lightObj;

	public void TurnOnLights(){
		if (!isOn){
			lightObj.gameObject.SetActive(true);
			foreach (GameObject flame in flames){
				flame.SetActive(true);
			}
			isOn = true;
		}
	}
	public void TurnOffLights(){
		if (isOn){
			lightObj.gameObject.SetActive(false);
			foreach (GameObject flame in flames){
				flame.SetActive(false);
			}
			isOn = false;
		}
	}
	/// <summary>
	/// Reads the GameMaster Timer: 8 PM or 5 AM turns the lights on, while 9 AM matches neither
	/// branch and leaves them as they were.
	/// </summary>
	void Awake() {
		Timer timer = GameObject.FindGameObjectWithTag("GameMaster").GetComponent<Timer>();
		if (timer.isPM && timer.hours >= 6){
			TurnOnLights();
		}else if (!timer.isPM && timer.hours <= 6){
			TurnOnLights();
		}
	}
}
