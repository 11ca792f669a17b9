/*
 * Advances research one slot per fixed step. An active slot gains researchPower progress per
 * second, and a slot that reaches 100 resets and gains a level. Accumulated cost is charged to
 * PurchaseCentral before the step moves to the next slot.
 */
using UnityEngine;

public class ResearchMaster : MonoBehaviour {
	
	public int[] levels;
	public float[] progress;
	public bool[] turnedOn;
	
	public Color enabledColor;
	public Color disabledColor;
	
	int i;
	
	public float researchPower;
	public float researchPrice;
	public float researchCost;
	
	void FixedUpdate() {
		
		// The step after the last slot only resets i, so each slot is visited once every
		// levels.Length plus one steps.
		if (i == levels.Length) {
			i = 0;
			return;
		}
		
		else if (turnedOn[i]) {
			
			progress[i] += researchPower * Time.fixedDeltaTime;
			researchCost += researchPrice * Time.fixedDeltaTime;
			if (progress[i] >= 100f) {
				progress[i] = 0f;
				levels[i]++;
				return;
			}

		}
			
			GetComponent<PurchaseCentral>().money -= researchCost;
			researchCost = 0f;
			
			i++;		
	}
}
