/*
 * Flags whether a seat is taken or reserved.
 */
using UnityEngine;

public class SeatController : MonoBehaviour {
	
	public bool taken;
	public bool reserved;

}
