/*
 * Hides this object's renderer at start while leaving the object active.
 */
using UnityEngine;

public class EntranceTransformDisable : MonoBehaviour {
	
	void Start () 
	{
	    if(renderer.enabled)
		{
			renderer.enabled = false;
		}
	}
}
