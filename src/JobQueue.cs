/*
 * Turns job requests into job stone objects. AddJob spawns a copy of the jobStone prefab at this
 * object's position, stamps it with the requested job type and its target object, and appends it
 * to jobQueue. Besides jobQueue, the four other lists (midst, canceled, completed, priority) are
 * public, and no code here fills or reads them.
 */
using UnityEngine;
using System.Collections.Generic;

public class JobQueue : MonoBehaviour {
	/// <summary>
	/// These are the job kinds a stone can carry; AddJob handles only eight of them.
	/// </summary>
	public enum jobType {seatClient, 
						fetchDrink,
						fetchFood,
						cookFood,
						washMug,
						makeFood,
						cleanTable,
						cleanFloor,
						pickupPay,
						gotoStation,
						bedClient,
						cleanBed,
						stationActivity,
						patrol,
						stopFight,
						turnLightOn,
						turnLightOff}
	public GameObject jobStone;
	/// <summary>
	/// Pending stones, in the order AddJob created them.
	/// </summary>
	public List<GameObject> jobQueue = new List<GameObject>();
	public List<GameObject> midstQueue = new List<GameObject>();
	public List<GameObject> canceledQueue = new List<GameObject>();
	public List<GameObject> completedQueue = new List<GameObject>();
	public List<GameObject> priorityQueue = new List<GameObject>();

	/// <summary>
	/// Each branch repeats the same three steps for one type. A type with no branch, such as patrol
	/// or cleanTable, returns without creating anything, so a new kind needs its own branch here.
	/// object01 is stored as given, null included, and nothing stops the same target from being
	/// queued twice.
	/// </summary>
	public void AddJob(jobType type, GameObject object01){
		if (type == jobType.seatClient){
			GameObject stone = Instantiate(jobStone, transform.position, transform.rotation) as GameObject;
			stone.GetComponent<JobStone>().type = jobType.seatClient;
			stone.GetComponent<JobStone>().object01 = object01;
			jobQueue.Add(stone);

		}
		if (type == jobType.fetchDrink){
			GameObject stone = Instantiate(jobStone, transform.position, transform.rotation) as GameObject;
			stone.GetComponent<JobStone>().type = jobType.fetchDrink;
			stone.GetComponent<JobStone>().object01 = object01;
			jobQueue.Add(stone);
		}
		if (type == jobType.turnLightOn){
			GameObject stone = Instantiate(jobStone, transform.position, transform.rotation) as GameObject;
			stone.GetComponent<JobStone>().type = jobType.turnLightOn;
			stone.GetComponent<JobStone>().object01 = object01;
			jobQueue.Add(stone);
		}
		if (type == jobType.turnLightOff){
			GameObject stone = Instantiate(jobStone, transform.position, transform.rotation) as GameObject;
			stone.GetComponent<JobStone>().type = jobType.turnLightOff;
			stone.GetComponent<JobStone>().object01 = object01;
			jobQueue.Add(stone);
		}
		if (type == jobType.cleanFloor){
			GameObject stone = Instantiate(jobStone, transform.position, transform.rotation) as GameObject;
			stone.GetComponent<JobStone>().type = jobType.cleanFloor;
			stone.GetComponent<JobStone>().object01 = object01;
			jobQueue.Add(stone);
		}
		if (type == jobType.washMug){
			GameObject stone = Instantiate(jobStone, transform.position, transform.rotation) as GameObject;
			stone.GetComponent<JobStone>().type = jobType.washMug;
			stone.GetComponent<JobStone>().object01 = object01;
			jobQueue.Add(stone);
		}
		if (type == jobType.fetchFood){
			GameObject stone = Instantiate(jobStone, transform.position, transform.rotation) as GameObject;
			stone.GetComponent<JobStone>().type = jobType.fetchFood;
			stone.GetComponent<JobStone>().object01 = object01;
			jobQueue.Add(stone);
		}
		if (type == jobType.cookFood){
			GameObject stone = Instantiate(jobStone, transform.position, transform.rotation) as GameObject;
			stone.GetComponent<JobStone>().type = jobType.cookFood;
			stone.GetComponent<JobStone>().object01 = object01;
			jobQueue.Add(stone);
		}
	}
}
