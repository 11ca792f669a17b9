/*
 * Once per second it visits one model in round-robin order and sends it back to this object's
 * position if it is within three units of endPoint.
 */
using UnityEngine;

public class MenuPopulator : MonoBehaviour {
	
	public GameObject[] models;
	private float counter;
	private int modelIndex = 0;
	
	public Transform endPoint;
	
	void Awake()
	{
		
	}
	
	void FixedUpdate()
	{
		counter += Time.deltaTime;
		
		if(counter > 1)
		{
			
			counter = 0;
			
			if(Vector3.Distance(models[modelIndex].transform.position, endPoint.position) < 3)
			{
				models[modelIndex].transform.position = this.transform.position;
			}
			
			modelIndex++;
			
			if(modelIndex == models.Length)
			{
				modelIndex = 0;
			}
			
		}
	}
	

}
