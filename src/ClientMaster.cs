/*
 * Spawns clients over time. While the tavern is open, a countdown drains at clientFrequency times
 * a random factor from 0.6 to 0.9, and each time it passes zero it refills and one random client
 * prefab appears at a random entrance.
 */
using UnityEngine;

public class ClientMaster : MonoBehaviour {
	public float clientCounter = 50f;
	public float clientCounterMax = 50f;
	public float clientFrequency;
	public GameObject[] clientTypes;
	public int[] clientNumber;

	public Transform[] entranceTransform;

	public Transform[] lobbyTransform;


	float randomizedVal = 0.7f;

	void FixedUpdate () {
		if(GetComponent<GlobalCore>().isOpen){
			// For example, with a maximum of 50, frequency 1 and factor 0.7, a client arrives
			// about every 71 seconds.
			clientCounter = clientCounter - Time.deltaTime * clientFrequency * randomizedVal;
		}

		if (clientCounter < 0f){
			clientCounter = clientCounterMax;
			randomizedVal = Random.Range(0.6f, 0.9f);
			SendClient();
		}
	}

	void SendClient(){
		// The index is drawn over clientNumber's length and then used to pick from clientTypes.
		int clientType = Random.Range(0, clientNumber.Length);
		InstantiateClient(clientType);
	}

	void InstantiateClient(int clientType){
		int transformIndex = Random.Range(0, entranceTransform.Length);
		Instantiate(clientTypes[clientType], entranceTransform[transformIndex].position, entranceTransform[transformIndex].rotation);
	}
}
