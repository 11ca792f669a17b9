/*
 * If dirt is allowed when the object wakes, it drops one dirt patch just above its position after
 * a random 10 to 20 seconds.
 */
using UnityEngine;

public class DirtController : MonoBehaviour {

	private DirtMaster dirtMaster;
	private bool makeDirt;
	private float dirtCounter;
	private float dirtTrigger;

	// Use this for initialization
	void Awake () {
		dirtMaster = GameObject.FindGameObjectWithTag("GameMaster").GetComponent<DirtMaster>();
		if(dirtMaster.allowDirt){
			makeDirt = true;
			dirtTrigger = Random.Range(10f, 20f);
		}
	}
	
	void FixedUpdate () {
		if(makeDirt){
			dirtCounter = dirtCounter + Time.deltaTime;
			if(dirtCounter > dirtTrigger){
				// Clearing the flag first means each object spawns dirt only once.
				makeDirt = false;
				Vector3 mypos = transform.position;
				mypos.y = mypos.y +0.1f;
				dirtMaster.SpawnDirt(mypos);
			}
		}
	}
}
