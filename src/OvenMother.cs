/*
 * Counts fires set on the ovens and shows the fire particle while the count is above zero.
 */
using UnityEngine;

public class OvenMother : MonoBehaviour {
	
	public OvenController oven01;
	public OvenController oven02;
	
	int fireOn;
	public GameObject fireParticle;
	
	public void SetFire () {
		
		fireOn++;
		
		CheckFireEffect();
		
	}
	
	public void PickedUp () {
		
		fireOn--;
		
		CheckFireEffect();
		
	}
	
	/// <summary>
	/// Below zero neither branch runs, so the particle keeps its last state.
	/// </summary>
	void CheckFireEffect () {
		
		if(fireOn > 0) {
			fireParticle.SetActive(true);
		}
		
		else if(fireOn == 0) {
			fireParticle.SetActive(false);
		}
		
	}
	
}
