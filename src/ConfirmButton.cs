using UnityEngine;

/// <summary>
/// An empty behaviour; Start and Update do nothing.
/// </summary>
public class ConfirmButton : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
