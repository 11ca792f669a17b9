/*
 * Holds a mug's state flags, which MugPackController reads and resets.
 */
using UnityEngine;

public class MugController : MonoBehaviour {
	
	public bool ready;
	public bool taken;
	public bool filled;
	public int quality;
	public GameObject beerFoam;
	
	public bool forWash;
	public bool washPickupJobCreated;
	
	public GameObject motherObj;

}
