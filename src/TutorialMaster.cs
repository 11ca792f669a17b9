using UnityEngine;

public class TutorialMaster : MonoBehaviour {
	
	public GameObject externalCont;
	public GameObject[] nextPanel;
	
	int num = -1;
	bool tutOn;
	
	
	/// <summary>
	/// Only valid after ShowExt, since num starts at -1.
	/// </summary>
	public void ShowNextTut () {
		nextPanel[num].GetComponent<TweenAlpha>().PlayForward();
		externalCont.SetActive(false);
	}
	
	public void ShowExt () {
		// After SkipTut, num stops advancing and the panel is no longer shown.
		if(!tutOn) {
			num++;
			externalCont.SetActive(true);
		}
	}
	
	public void SkipTut () {
		tutOn = true;
	}
	
	
}
