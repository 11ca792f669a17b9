/*
 * Follows targetCard along x. Within 0.1 of otherCard, it swaps the two cards and follows the
 * other one.
 */
using UnityEngine;

public class horseHelper : MonoBehaviour {
	public Transform targetCard;
	public Transform otherCard;

	// Update is called once per frame
	void Update () {
		Vector3 myPos = transform.position;
		myPos.x = targetCard.position.x;
		transform.position = myPos;

		Vector3 otherPos = otherCard.transform.position;

		if(Mathf.Abs(otherPos.x - myPos.x) < 0.1)
		{
			Transform c = targetCard;
			targetCard = otherCard;
			otherCard = c;
		}
	}
}
