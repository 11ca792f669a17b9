/*
 * Each frame, moves the object to where the mouse ray hits the ground layer, lifted 1.5 units
 * along the surface normal. On a miss it stays where it was.
 */
using UnityEngine;

public class PlaceTargetWithMouse : MonoBehaviour {
	
	public LayerMask groundLayer;
	public float surfaceOffset = 1.5f;
	
	void Update () {
		
		Ray mouseRay = Camera.main.ScreenPointToRay(Input.mousePosition);
		RaycastHit hit;
		
		if(Physics.Raycast(mouseRay, out hit, Mathf.Infinity, groundLayer)) {
			transform.position = hit.point + hit.normal * surfaceOffset;
		}
		
	}
	
}
