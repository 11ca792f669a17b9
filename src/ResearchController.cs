/*
 * Drives one research entry's panel, using refInteger to pick its slot in ResearchMaster's
 * parallel arrays. UpdatePanel copies the progress, level and on/off colour into the widgets.
 * ToggleResearch flips the slot's turnedOn, recolours the overlay, tells GlobalCore to start or
 * stop research and plays the matching sound.
 */
using UnityEngine;

public class ResearchController : MonoBehaviour {
	
	public int refInteger;
	public ResearchMaster researchMaster;
	public UISlider progress;
	public UISprite overlay;
	public UILabel levelLabel;
	
	public AudioClip beginResearch;
	public AudioClip stopResearch;

	public void UpdatePanel () {
		
		// Progress runs from 0 to 100, so a progress of 45 shows as a slider value of 0.45.
		progress.value = researchMaster.progress[refInteger] / 100f;
		
		levelLabel.text = researchMaster.levels[refInteger].ToString();
		
		if(!researchMaster.turnedOn[refInteger]) {
			overlay.color = researchMaster.disabledColor;
		}
		
		if(researchMaster.turnedOn[refInteger]) {
			overlay.color = researchMaster.enabledColor;
		}
		
	}
	
	public void ToggleResearch () {
		
		if(researchMaster.turnedOn[refInteger]) {
			researchMaster.turnedOn[refInteger] = false;
			overlay.color = researchMaster.disabledColor;
			researchMaster.gameObject.GetComponent<GlobalCore>().StopResearch();
			
			audio.clip = stopResearch;
			audio.Play();
		}
		
		else if (!researchMaster.turnedOn[refInteger]) {
			researchMaster.turnedOn[refInteger] = true;
			overlay.color = researchMaster.enabledColor;
			researchMaster.gameObject.GetComponent<GlobalCore>().StartResearch();
			
			
			
			audio.clip = beginResearch;
			audio.Play();
		}
		
	}
	
}
