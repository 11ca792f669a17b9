/*
 * When the object gets an OnClick message, toggles the shop on the assigned GlobalCore.
 */
using UnityEngine;

public class OnClickToggle : MonoBehaviour {
	
	public GlobalCore gloablCore;
	
	void OnClick () {
		gloablCore.ToggleShop();
	}
	
}
