/*
 * Tracks one oven slot's flags and reports drops and pick-ups to the OvenMother component on its
 * parent.
 */
using UnityEngine;

public class OvenController : MonoBehaviour {
	public bool baking;
	public GameObject offset;
	public bool reserved;
	public GameObject pieSpot;
	public bool dropToOven;
	
	public void DroppedToOven () {
		transform.parent.GetComponent<OvenMother>().SetFire();
		dropToOven = true;
	}
	
	public void PickedUpFromOven () {
		transform.parent.GetComponent<OvenMother>().PickedUp();
		dropToOven = false;
		// Picking up also clears reserved, but dropping leaves reserved as it was.
		reserved = false;
	}
}
