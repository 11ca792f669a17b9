/*
 * Gathers a hiring candidate's name, fees, age and four slider stats and passes them, with this
 * panel's own object, to ConfirmController.SetConfirmationDetail whenever UpdateHireConfirm is
 * called.
 */
using UnityEngine;

public class EmploymentCore : MonoBehaviour {
	
	//Text Field
	public UILabel nameLabel;
	//Sliders
	public UISlider speed;
	public UISlider energy;
	public UISlider research;
	public UISlider cooking;
	
	//Database Integers
	//0 = bartender
	//1 = cook
	public int position;
	
	//Confirm
	public GameObject confirmPanel;
	
	
	//Some Details
	public int hiringFee;
	public int wageFee;
	public int age;
	
	
	public void UpdateHireConfirm()
	{
		confirmPanel.GetComponent<ConfirmController>().SetConfirmationDetail
		(
		this.gameObject,		
		nameLabel.text,
		hiringFee,
		wageFee,
		age,
		speed.value,
		energy.value,
		research.value,
		cooking.value);
	}
}
