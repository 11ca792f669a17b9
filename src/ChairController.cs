/*
 * Every eight seconds the chair casts a ray down to find the floor and sets ready only when it
 * stands at the expected height; taken and reserved are set from outside, such as by the client
 * script.
 */
using UnityEngine;

public class ChairController : MonoBehaviour {
	public float counter;
	public bool ready;

	
	public bool taken;
	public bool reserved;
	public GameObject blockage;

	public LayerMask detectLayer;

	public float transformHeight;
	public float toleranceLevel = 0.1f;

	public Vector3 seatingPos;

	void FixedUpdate () {
		counter = counter + Time.deltaTime;
		if (counter > 8f){
			counter = 0f;
			CheckAvailability();
		}
	}

	void CheckAvailability(){
		Vector3 downDirection = Vector3.down;

		RaycastHit hit;
		// The ray reaches at most 5 units and only hits detectLayer; with no hit, ready is set
		// false below.
		if(Physics.Raycast(transform.position, downDirection, out hit, 5f, detectLayer)){
			// For example, with transformHeight 0.5 and the hit 0.55 away, the gap is 0.05, which
			// is within the 0.1 tolerance, so ready is set true.
			float distanceToGround = Vector3.Distance(transform.position, hit.point) - transformHeight;

			Debug.DrawLine(transform.position, hit.point, Color.red, 2);

			if(Mathf.Abs(distanceToGround)>toleranceLevel){

				ready = false;
				return;
			}else{
				ready = true;
				return;
			}
		}
		ready =  false;
	}



}
