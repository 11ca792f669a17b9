/*
 * On Awake, sets loadBool on the object tagged LevelLoader, which must already exist by then.
 */
using UnityEngine;

public class LoaderBool : MonoBehaviour {
	
	void Awake () {
		GameObject.FindGameObjectWithTag("LevelLoader").GetComponent<LevelLoader>().loadBool = true;
	}
	
}
