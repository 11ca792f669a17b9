/*
 * Shows a thought text with the remaining count while the mouse is over the object, and hides it
 * when the mouse leaves.
 */
using UnityEngine;

public class PumpkinController : MonoBehaviour {
	
	public GameObject textThought;
	public int remaining = 20;
	public int actuallyRemaining = 20;
	
	void OnMouseEnter() {
		textThought.SetActive(true);
		textThought.GetComponent<FaceCamera>().SetTextThoughts(remaining.ToString());
	}
	
	void OnMouseExit() {
		textThought.SetActive(false);
	}
}
