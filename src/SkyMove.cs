/*
 * Turns the sky slowly about its vertical axis, half a degree per second.
 */
using UnityEngine;

public class SkyMove : MonoBehaviour {

	void FixedUpdate () {
		transform.Rotate(0f, Time.deltaTime * 0.5f, 0f);
	}
}
