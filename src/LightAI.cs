/*
 * Looks up the JobQueue on the GameMaster-tagged object on each fixed step until it has one.
 */
using UnityEngine;

public class LightAI : MonoBehaviour {

	public JobQueue jobQueue;
	
	void FixedUpdate () {
		if (jobQueue == null){
			jobQueue = GameObject.FindGameObjectWithTag("GameMaster").GetComponent<JobQueue>();
		}
	}
}
