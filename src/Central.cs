using UnityEngine;

/// <summary>
/// Starts the Loading scene on a click, but only while NewGame reports the cursor over the barrel.
/// </summary>
public class Central : MonoBehaviour {
	
	
	public bool mouseOverBarrel;
	
	// Update is called once per frame
	void Update () {
		
		//if the player clicks the left mouse button
		if(Input.GetButtonDown("Fire1") && mouseOverBarrel)
		{
			//load the loading scene
			Application.LoadLevel("Loading");
		}
		
	}
}
