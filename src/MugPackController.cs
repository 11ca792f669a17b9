/*
 * Tracks a fixed set of mugs. Every 10 s it queues one washMug job for each mug marked forWash,
 * and PutMugBack returns a mug to its slot and resets its flags.
 */
using UnityEngine;

public class MugPackController : MonoBehaviour {
	
	public GameObject[] mugs;
	public Vector3[] mugPos;
	
	GameObject tempMug;
	
	float internalCounter;
	float maxCounter = 10f;
	JobQueue jobQueue;
	
	void Awake() {
		jobQueue = GameObject.FindGameObjectWithTag("GameMaster").GetComponent<JobQueue>();
	}
	
	void FixedUpdate () {
	
		internalCounter += Time.deltaTime;
		
		if (internalCounter > maxCounter) {
			CheckChildMugs();
			internalCounter = 0f;
		}
			
	}
	
	/* Check for mugs that are supposed to be returning back to the pack.
		 * Have janitors pick up mugs.
		 */
		
		void CheckChildMugs () {
			
			foreach (GameObject mug in mugs) {
				
				// washPickupJobCreated keeps a mug from being queued again on later scans until
				// PutMugBack clears it.
				if(mug.GetComponent<MugController>().forWash && !mug.GetComponent<MugController>().washPickupJobCreated) {
					mug.GetComponent<MugController>().washPickupJobCreated = true;
					jobQueue.AddJob(JobQueue.jobType.washMug, mug);
				}
				
			}
			
		}
		
		/* Put dirty mugs back in the pack
		 */
		public void PutMugBack (GameObject mugObj) {
			
			foreach (GameObject mug in mugs) {
				if (mug == mugObj) {
					
					// mugPos is indexed in step with mugs, so it needs at least as many entries.
					// An object not in mugs is left unchanged.
					int i = System.Array.IndexOf(mugs, mug);
					
					mugObj.transform.localPosition = mugPos[i];
					mugObj.transform.rotation = transform.rotation;
					
					mugObj.GetComponent<MugController>().ready = true;
					mugObj.GetComponent<MugController>().forWash = false;
					mugObj.GetComponent<MugController>().taken = false;
					mugObj.GetComponent<MugController>().washPickupJobCreated = false;
					
					mugObj.collider.enabled = false;
					return;
				}
			}
			
		}
	
}
