using UnityEngine;

public class KitchenTableController : MonoBehaviour {

	/// <summary>
	/// The spots are assigned in the Inspector.
	/// </summary>
	public Transform[] tableSpot;
	// Use this for initialization
	void Awake () {
		EstablishTableTop();
	}
	
	void EstablishTableTop () {
	
	}
}
