/*
 * Waits until enough warriors are happy, and in level two enough wizards as well, then posts a
 * random story line as a blue offer through MessageMaster. HappyWarrior and HappyWizard only count
 * up. FixedUpdate compares the counts against the requirements once per checkInterval. ToNextLevel
 * passes the accepted offer to the LevelLoader and then loads the Loading scene.
 */
using UnityEngine;

public class LevelClear : MonoBehaviour {
	
	public GameObject levelLoader;
	public float t;
	
	public float checkInterval = 60f;
	
	public string[] storyString;
	
	public int nextOffer;
	
	public int happyWarriorReq;
	public int happyWizardReq;
	
	int happyWarrior; //current happy warrior
	int happyWizard; //current happy wizard
	
	public bool isLevelOne;
	public bool isLevelTwo;
	
	void FixedUpdate () {
		
		if (isLevelOne) {
			
			t += Time.deltaTime;
			
			// The first check comes after 60 s. Once an offer is made the interval becomes 300 s,
			// so the offer repeats every 300 s while the counts stay met.
			if (t > checkInterval) {
				t = 0f;
				
				if (happyWarrior >= happyWarriorReq) {
					
					// storyString needs at least one entry.
					int rand = Random.Range(0, storyString.Length);
					
					GetComponent<MessageMaster>().AddBlueMessageOffer(nextOffer, storyString[rand]);
					
					checkInterval = 300f;
				}
				
			}
			
		}
		
		else if (isLevelTwo) {
			
			t += Time.deltaTime;
			
			if (t > checkInterval) {
				t = 0f;
				
				if (happyWarrior >= happyWarriorReq && happyWizard >= happyWizardReq) {
					
					int rand = Random.Range(0, storyString.Length);
					
					GetComponent<MessageMaster>().AddBlueMessageOffer(nextOffer, storyString[rand]);
					
					checkInterval = 300f;
				}
				
			}
			
		}
		
		
	}
	
	public void ToNextLevel (int offer) {
		GameObject.FindGameObjectWithTag("LevelLoader").GetComponent<LevelLoader>().currentMoney = offer;
		Application.LoadLevelAsync("Loading");
	}
	
	public void HappyWarrior () {
		happyWarrior++;
	}
	
	public void HappyWizard () {
		happyWizard++;
	}
	
	public void AngryWarrior () {
		
	}
	
	public void AngryWizard () {
		
	}
	
}
