/*
 * Holds the data for one queued job: its type, the subject doing it, target objects, pit stops,
 * and started and done flags for three phases.
 */
using UnityEngine;

public class JobStone : MonoBehaviour {
	public GameObject subject;
	public GameObject object01;
	public GameObject object02;
	public GameObject object03;
	public GameObject pitStop01;
	public GameObject pitStop02;
	public JobQueue.jobType type;
	public bool phase01;
	public bool phase01Done;
	public bool phase02;
	public bool phase02Done;
	public bool phase03;
	public bool phase03Done;
	public bool complete;
}
