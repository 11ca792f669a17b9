/*
 * Quits the running application when CloseApplication is called.
 */
using UnityEngine;

public class ExitScript : MonoBehaviour {
	
	
	public void CloseApplication()
	{
		Application.Quit();
	}
}
