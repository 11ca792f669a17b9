/*
 * When this object is disabled or destroyed, it reports a happy wizard or warrior to LevelClear; a
 * wizard flag takes precedence.
 */
using UnityEngine;

public class ClientExit : MonoBehaviour {
	public bool isWizard;
	public bool isWarrior;

	void OnDisable(){
		if(isWizard){
			GameObject.FindGameObjectWithTag("GameMaster").GetComponent<LevelClear>().HappyWizard();
			return;
		}
		if(isWarrior){
			GameObject.FindGameObjectWithTag("GameMaster").GetComponent<LevelClear>().HappyWarrior();
		}
	}
}
