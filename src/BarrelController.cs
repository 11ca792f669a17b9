/*
 * Shows a thought bubble with the barrel's remaining count while the mouse hovers over it, and
 * hides it on exit.
 */
using UnityEngine;

public class BarrelController : MonoBehaviour {

	public GameObject offset;
	public bool opened;

	public int remaining;
	public int actuallyRemaining;

	public GameObject textThought;

	void OnMouseEnter(){
		textThought.SetActive(true);
		textThought.GetComponent<FaceCamera>().SetTextThoughts(remaining.ToString());
	}
	void OnMouseExit(){
		textThought.SetActive(false);
	}
}
