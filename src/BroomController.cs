/*
 * Holds a taken flag and a pickup position object, with no behaviour.
 */
using UnityEngine;

public class BroomController : MonoBehaviour {
	public bool taken;
	public GameObject pickedUpPositionObj;
}
