/*
 * Fills the hire confirmation panel for one candidate and keeps its figures, then passes them to
 * EmploymentMaster and hides the candidate when hiring is confirmed.
 */
using UnityEngine;

public class ConfirmController : MonoBehaviour {
	public UILabel nameObj;
	public UILabel hiringObj;
	public UILabel wageObj;
	public int hiringFee;
	public int wageFee;
	public int age;
	public GameObject reference;
	public EmploymentMaster employmentMaster;
	public int speed;
	public int energy;
	public int research;
	public int cooking;

	public void SetConfirmationDetail(GameObject candidate, string eName, int eHiring, int eWage, int eAge, float eSpeed, float eEnergy, float eResearch, float eCooking){
		nameObj.text = eName;
		hiringObj.text = "Hiring Fee: "+eHiring+"gold";
		wageObj.text = "Daily Wage: "+eWage+"gold";
		hiringFee = eHiring;
		wageFee = eWage;
		reference = candidate;
		age = eAge;
		// Skill values are scaled by 100 and truncated to integers, so 0.756 becomes 75.
		speed = (int)(eSpeed*100f);
		energy = (int)(eEnergy*100f);
		research = (int)(eResearch*100f);
		cooking = (int)(eCooking*100f);
	}

	public void HireNowButton(){
		// The arguments pass cooking before research, and the position comes from the candidate's
		// EmploymentCore.
		employmentMaster.EmployNow(nameObj.text ,reference.GetComponent<EmploymentCore>().position, hiringFee, wageFee, age, speed, energy, cooking, research);
		reference.SetActive(false);
	}

}
