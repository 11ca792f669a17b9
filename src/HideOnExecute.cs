/*
 * Hides the object's renderer as soon as it wakes.
 */
using UnityEngine;

public class HideOnExecute : MonoBehaviour {

	void Awake ()
	{
		renderer.enabled = false;
	}

}
