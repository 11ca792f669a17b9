using UnityEngine;

/// <summary>
/// Raises a card on hover and lowers it on exit, but only while canRise is set. A click on a raised
/// card flips it and reports it to the CardGameController.
/// </summary>
public class OnMouseOverCard : MonoBehaviour {
	bool rise;
	bool drop;
	public CardGameController cardGameController;
	public bool canRise;
	void OnMouseEnter()
	{
		if(canRise)
		{
			rise = true;
			drop = false;
		}

	}

	void OnMouseExit()
	{	
		if(canRise)
		{
			drop = true;
			rise = false;
		}
	}

	void OnMouseDown()
	{
		if(canRise == true)
		{
			// Guards against a click without a prior hover.
			if(rise==true && drop == false)
			{
				this.GetComponent<TweenRotation>().PlayForward();
				canRise=false;
				cardGameController.ShowResults(this.gameObject);
			}
		}
	}

	void Update () {
		if(rise)
		{
			Vector3 pos = transform.position;
			pos.y += Time.deltaTime * 2f;
			// Height stays between 0 and 0.2, so rising or dropping stops there.
			pos.y = Mathf.Clamp(pos.y, 0,0.2f);
			transform.position = pos;
		}
		else if(drop)
		{
			Vector3 pos = transform.position;
			pos.y -= Time.deltaTime * 2f;
			pos.y = Mathf.Clamp(pos.y, 0,0.2f);
			transform.position = pos;
		}
	}
}
