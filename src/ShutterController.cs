using UnityEngine;

/// <summary>
/// The counting game's camera flash: FlashNow lights the Light on this object, and it goes out
/// again by itself after flashTime.
/// </summary>
public class ShutterController : MonoBehaviour {
	
	public float flashTime = 0.1f;
	
	float counter;
	
	public void FlashNow () {
		light.enabled = true;
		counter = flashTime;
	}
	
	void Update () {
		counter -= Time.deltaTime;
		
		if(counter <= 0f) {
			light.enabled = false;
		}
	}
}
