/*
 * Manages staff from the game master object. EmployNow spawns a hired worker prefab at a random
 * entrance, copies the stats into EmployeeAI and charges the hiring fee. The worker window acts on
 * currentSelectedWorker, which EmployeeController sets on click: firing, picking up and bonus pay
 * all use it. FixedUpdate mirrors its stats into the window, and CloseWindow clears it. PayWage
 * charges the summed wages of every object tagged Employee.
 */
using UnityEngine;

public class EmploymentMaster : MonoBehaviour {
	
	public GameObject[] workers;
	
	public GameObject workerWindow;
	public GameObject workerNameLabel;
	public GameObject currentSelectedWorker;
	
	public UILabel wageLabel;
	public UISlider sliderTiredness;
	public UISlider sliderMorale;


    public string[] fireMessage;
    public string[] employMessage;

    

	
	public void EmployNow(string eName, int ePosition, int hiringFee, int wageFee, int age, int speed, int energy, int cooking, int research)
	{
		// Integer Random.Range excludes its upper bound, so any entry of
		// ClientMaster.entranceTransform can be chosen; ePosition selects the prefab from workers
		// and must be a valid index there.
		var transformIndex = Random.Range(0, GetComponent<ClientMaster>().entranceTransform.Length);

		var employee =
			(GameObject)Instantiate(workers[ePosition], 
			                        GetComponent<ClientMaster>().entranceTransform[transformIndex].position,
			                        GetComponent<ClientMaster>().entranceTransform[transformIndex].rotation);


        employee.GetComponent<EmployeeAI>().nameStr = eName;
        employee.GetComponent<EmployeeAI>().age = age;
        employee.GetComponent<EmployeeAI>().pos = ePosition;
        employee.GetComponent<EmployeeAI>().speed = speed;
        employee.GetComponent<EmployeeAI>().energy = energy;
        employee.GetComponent<EmployeeAI>().cooking = cooking;
        employee.GetComponent<EmployeeAI>().research = research;
        employee.GetComponent<EmployeeAI>().wageFee = wageFee;
        employee.GetComponent<EmployeeAI>().hiringFee = hiringFee;

        GetComponent<PurchaseCentral>().PayMoney(hiringFee);


        //Random message
        var messageIndex = Random.Range(0, employMessage.Length);
        employee.GetComponent<EmployeeAI>().SetThought(employMessage[messageIndex]);


        GameObject.FindGameObjectWithTag("GameMaster").GetComponent<GlobalCore>().Hiring();
	}
	
	
	
	
	public void FireWorkerNow()
	{
		if(currentSelectedWorker!= null)
		{
			currentSelectedWorker.GetComponent<EmployeeAI>().ExitNow();
			workerWindow.GetComponent<TweenAlpha>().PlayReverse();

            //Random message
            var messageIndex = Random.Range(0, fireMessage.Length);
            currentSelectedWorker.GetComponent<EmployeeAI>().SetThought(fireMessage[messageIndex]);

            GameObject.FindGameObjectWithTag("GameMaster").GetComponent<GlobalCore>().Firing();
            // The lines above still read currentSelectedWorker, so clearing the selection has to
            // come last.
            CloseWindow();
        }
	}
	
	public void PickUpNow()
	{
		// Needs a selected worker. The agent is disabled so EmployeeController can move the
		// transform directly while carrying; its DropDown switches the agent back on after
		// landing.
		currentSelectedWorker.GetComponent<EmployeeController>().isPickedUp = true;
		
		currentSelectedWorker.GetComponent<NavMeshAgent>().enabled = false;
		
		currentSelectedWorker.GetComponent<Animator>().SetTrigger("PickUp");
		
	}
	
	
	public void PayWage()
	{
				
		var employees = GameObject.FindGameObjectsWithTag("Employee");
		
		var totalWage = 0;
		
		foreach(var employee in employees)
		{
			totalWage += employee.GetComponent<EmployeeAI>().wageFee;
		}

        GetComponent<PurchaseCentral>().PayMoney(totalWage);


        // The check is on the summed wage rather than the head count, and PayMoney has already run
        // with that total. For three staff paid 10, 20 and 15 the report reads 45 GOLD for 3
        // employees.
        if (totalWage == 0)
        {
            GetComponent<MessageMaster>().AddRedMessage(
                "We Have Zero Staff Members!\n \nI am starting to get worried that we have no staff working in the tavern. You need talented people to succeed.");
            return;
        }

        GetComponent<MessageMaster>().AddGreenMessage("Daily Wage Report\n \nYou've paid "+ totalWage +" GOLD for the "+employees.Length.ToString() +" employees currently working for you.");
	}
	
	public void BonusPay()
	{
		// A balance of exactly 10 still pays for the 10 morale; anything lower plays the
		// short-of-money voice instead.
		if(GetComponent<PurchaseCentral>().money >= 10)
		{
			GetComponent<PurchaseCentral>().money -= 10;
            currentSelectedWorker.GetComponent<EmployeeAI>().morale += 10;
            GetComponent<GlobalCore>().SpendGeneral();
            return;
        }


        if (GetComponent<PurchaseCentral>().money < 10)
        {
            GetComponent<GlobalCore>().NotEnoughMoney();
        }
	}
	
	
	
	
	
	
	
	void FixedUpdate () 
	{
		// Runs every physics step so the open window follows the selected worker's changing stats;
		// both values are divided by 100 before going to NGUI sliders, which run from 0 to 1.
		if(currentSelectedWorker != null)
		{
			var tiredness = currentSelectedWorker.GetComponent<EmployeeAI>().tiredness;
			
			var morale = currentSelectedWorker.GetComponent<EmployeeAI>().morale;
			
			tiredness/= 100;
			
			morale/= 100;
			
			sliderMorale.value = morale;
			
			sliderTiredness.value = tiredness;
			
			wageLabel.text = "Wage: " + currentSelectedWorker.GetComponent<EmployeeAI>().wageFee + " GOLD"; 
		}
		
		
	}
	
	
	
	public void CloseWindow()
	{
		currentSelectedWorker = null;
	}
}
