/*
 * Makes a worker react to the mouse. Hovering grows its scale from 1 to 1.1. Clicking it while no
 * research, purchase or employment panel is open plays a random voice line, fades in the worker
 * window and registers it as EmploymentMaster's selected worker. After EmploymentMaster.PickUpNow
 * sets isPickedUp and disables the NavMeshAgent, Update keeps the worker under the cursor. The
 * next click snaps it above the nearest NavMesh point, and DropDown lowers it until the agent is
 * switched back on.
 */
using UnityEngine;

public class EmployeeController : MonoBehaviour {
	
	public float counter;
	
	private bool selected;
	

	private GameObject gameMaster;
	
	public AudioClip[] response;
	public bool isPickedUp;	
	private bool dropping;
	private float dropCounter;
	private Vector3 enlargeCounter = new Vector3(1,1,1);
	
	void Awake()
	{
		gameMaster = GameObject.FindGameObjectWithTag("GameMaster");
	}
	
	
	
	
	void OnMouseEnter()
	{
		selected = true;
	}
	
	
	void OnMouseExit()
	{
		selected = false;
	}
	
	
	void FixedUpdate () 
	{
		if (selected)
		{
			counter += Time.deltaTime;
		}
		
		if (!selected)
		{
			counter -= Time.deltaTime;
		}
		
		// Time.deltaTime inside FixedUpdate is the fixed step, so growing from 1 to 1.1 takes 0.1
		// seconds of hovering, and shrinking back takes the same after the mouse leaves.
		counter = Mathf.Clamp(counter, 1, 1.1f);
		
		gameObject.transform.localScale = enlargeCounter * counter;
	}

	
	
	void Update () 
	{
		if(Input.GetButtonDown("Fire1"))
		{						
			if 
			(
				selected 
			&& !gameMaster.GetComponent<PanelChecker>().research 
			&& !gameMaster.GetComponent<PanelChecker>().purchase 
			&& !gameMaster.GetComponent<PanelChecker>().employment
			)
			{
				//Music							
				var clipPlay = Random.Range(0, response.Length);				
				audio.clip = response[clipPlay];						
				audio.Play();
				
				//Get Employee Stats;
				gameMaster.GetComponent<EmploymentMaster>().workerWindow.GetComponent<TweenAlpha>().PlayForward();
				gameMaster.GetComponent<EmploymentMaster>().workerNameLabel.GetComponent<UILabel>().text = GetComponent<EmployeeAI>().nameStr;
				gameMaster.GetComponent<EmploymentMaster>().currentSelectedWorker = this.gameObject;
			}
		}
		
		if(isPickedUp)
		{
			PickedUp();
		}
		
		if(dropping)
		{
			DropDown();
		}
	}
	
	
	
	public void PickedUp()
	{
		var ray = Camera.main.ScreenPointToRay(Input.mousePosition);    
    		
		RaycastHit hit;

		
		if(Physics.Raycast(ray, out hit, 250))
		{
			var v = hit.point;
			
			// The carried worker floats at world height 4 over whatever the cursor ray hits within
			// 250 units.
			v.y = 4;
			
			transform.position = v;			
		}

		
		if(Input.GetButtonDown("Fire1"))
		{
			
			NavMeshHit navMeshHit;
			
			// Searches within 100 units on area mask 1; if no NavMesh point is found, the click is
			// ignored and the worker stays carried.
			if(NavMesh.SamplePosition(transform.position, out navMeshHit, 100, 1))
			{
				var sample = navMeshHit.position;
				
				dropCounter = 4;
				
				sample.y += 4;
				
				dropping = true;
				
				isPickedUp = false;
				
				transform.position = sample;
				
				GetComponent<Animator>().SetTrigger("DropDown");
				
				
			}
			
		}
	}
	
	private void DropDown()
	{
		// Y is written as an absolute height falling from 4 at 3.7 units per second, so passing
		// below 0.9 takes about 0.84 seconds.
		dropCounter -= Time.deltaTime * 3.7f;
		
		var v = transform.position;
		
		v.y = dropCounter;
		
		transform.position = v;
		
		if(dropCounter < 0.9f)
		{
			GetComponent<Animator>().SetTrigger("ExitDrop");	

			dropping = false;
            GetComponent<NavMeshAgent>().enabled = true;
        }
		
		
	}
}
