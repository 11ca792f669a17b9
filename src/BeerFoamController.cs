/*
 * Makes the foam's height pulse by growing the Y scale at three units per second until it passes
 * 2, then shrinking it at one unit per second until it drops below 1.
 */
using UnityEngine;

public class BeerFoamController : MonoBehaviour {
	private bool goDown;
	private float bubbleSpeed = 3f;

	void FixedUpdate () {
		Vector3 mychange = transform.localScale;
		if(goDown){
			mychange.y -= Time.deltaTime;
		}
		if(!goDown){
			mychange.y += Time.deltaTime*bubbleSpeed;
		}

		// On the tick that crosses a limit, only the direction flips and the new scale is not
		// applied, so the scale stays just inside the 1 to 2 band.
		if(mychange.y>2f && !goDown){
			goDown = true;
			return;
		}
		if(mychange.y<1f && goDown){
			goDown = false;
			return;
		}
		transform.localScale = mychange;	
	}
}
