/*
 * Keeps at most one of three panel flags set. Calling a Show method while its flag is off sets
 * that flag, clears the other two and plays the other two panels' position tweens in reverse.
 * Calling it while its flag is on clears all three without touching any tween.
 */
using UnityEngine;

public class PanelChecker : MonoBehaviour {
	
	public GameObject researchPanel;
	public GameObject employmentPanel;
	public GameObject purchasePanel;
	
	public bool research;
	public bool purchase;
	public bool employment;
	
	public void ShowResearch () {
		if (!research) {
			research = true;
			purchase = false;
			employment = false;
			purchasePanel.GetComponent<TweenPosition>().PlayReverse();
			employmentPanel.GetComponent<TweenPosition>().PlayReverse();
		}
		else if (research) {
			research = false;
			purchase = false;
			employment = false;
		}
	}
	
	public void ShowPurchase () {
		if (!purchase) {
			purchase = true;
			research = false;
			employment = false;
			researchPanel.GetComponent<TweenPosition>().PlayReverse();
			employmentPanel.GetComponent<TweenPosition>().PlayReverse();
		}
		else if (purchase) {
			research = false;
			purchase = false;
			employment = false;
		}
	}
	
	public void ShowEmployment () {
		if (!employment) {
			employment = true;
			purchase = false;
			research = false;
			purchasePanel.GetComponent<TweenPosition>().PlayReverse();
			researchPanel.GetComponent<TweenPosition>().PlayReverse();
		}
		else if (employment) {
			research = false;
			purchase = false;
			employment = false;
		}
	}
	
}
