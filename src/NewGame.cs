/*
 * Hovering over this object tells Central the barrel is under the mouse, recolours both lights and
 * makes their range grow; leaving reverses all three.
 */
using UnityEngine;

public class NewGame : MonoBehaviour {
	
	public Central central;
	
	public Light light01;
	public Light light02;
	
	public bool lightGoUp;
	
	public Color original;
	public Color newColor;
	
	void Awake()
	{
		central = GameObject.Find("Central").GetComponent<Central>();
	}
	
	void OnMouseEnter()
	{
		central.mouseOverBarrel = true;
		lightGoUp = true;
		light01.color = newColor;
		light02.color = newColor;
		
	}
	
	void OnMouseExit()
	{
		central.mouseOverBarrel = false;
		lightGoUp = false;
		light01.color = original;
		light02.color = original;
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Clamping runs before this frame's change, so the range can overshoot 10 to 30 by one
		// frame's step, then is pulled back next frame.
		light01.range = Mathf.Clamp(light01.range, 10, 30);
		light02.range = Mathf.Clamp(light02.range, 10, 30);
		
		if(lightGoUp)
		{
			light01.range += Time.deltaTime* 20;
			light02.range += Time.deltaTime * 20;
		}
		else if(!lightGoUp)
		{
			light01.range -= Time.deltaTime* 30;
			light02.range -= Time.deltaTime * 30;
		}
	}
}
