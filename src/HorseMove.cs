/*
 * Slides the object along -x at moveSpeed units per second.
 */
using UnityEngine;

public class HorseMove : MonoBehaviour {

	public float moveSpeed = 3f;
	void Update () {
		Vector3 pos = transform.position;
		pos.x -= Time.deltaTime * moveSpeed;
		transform.position = pos;
	}
}
