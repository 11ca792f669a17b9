/*
 * Spawns a random dirt prefab with a random yaw from 0 to 270 degrees and queues a cleanFloor job
 * for it.
 */
using UnityEngine;

public class DirtMaster : MonoBehaviour {
	public GameObject[] dirts;
	public bool allowDirt;


	public void SpawnDirt(Vector3 pos){
		int rnd = Random.Range(0, dirts.Length);
		Vector3 nextRot = new Vector3(0, Random.Range(0f, 270f), 0);
		GameObject dirtNow = (GameObject)Instantiate(dirts[rnd], pos, Quaternion.Euler(nextRot));
		GetComponent<JobQueue>().AddJob(JobQueue.jobType.cleanFloor, dirtNow);

	}
}
