using UnityEngine;

public class TutorialMaster : MonoBehaviour {
	
	public GameObject externalCont;
	public GameObject[] nextPanel;
	
	int panelIndex = -1;
	bool tutOn;
	
	
	/// <summary>
	/// Only valid after ShowExt, since panelIndex starts at -1.
	/// </summary>
	public void ShowNextTut () {
		nextPanel[panelIndex].GetComponent<TweenAlpha>().PlayForward();
		externalCont.SetActive(false);
	}
	
	public void ShowExt () {
		// After SkipTut, panelIndex stops advancing and the panel is no longer shown.
		if(!tutOn) {
			panelIndex++;
			externalCont.SetActive(true);
		}
	}
	
	public void SkipTut () {
		tutOn = true;
	}
	
	
}
