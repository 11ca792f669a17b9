/*
 * Shows a floating thought as a TextMesh. SetTextThoughts and SetBlueThoughts set the text and
 * colour and restart the timer. Update then fades the text in for deathCounter seconds and out for
 * as long again, keeping it turned toward the main camera meanwhile.
 */
using UnityEngine;

public class FaceCamera : MonoBehaviour {
	

	private GameObject mainCam;
	
	public float deathCounter = 3;
	public float alphaSpeed = 5;
	
	public Color startingColor;
	
	public Color manaColor;
	
	private float counter;
	
	private bool showText;
	
	
	void Update()
	{		
		if(showText)
		{
			counter += Time.deltaTime;
			
			UpdateText();
			
			if(mainCam == null)
			{
				mainCam = GameObject.FindGameObjectWithTag("MainCamera");
			}
			
			if(mainCam != null)
			{	
				var v = mainCam.transform.position - transform.position;
				
				// Only the height difference is kept, so the look target sits at the camera's x
				// and z but this object's height, turning it about y without tilt; the 180 degree
				// turn then points its back at the camera.
				v.z = v.x = 0;
				transform.LookAt (mainCam.transform.position - v);
				transform.Rotate(0, 180, 0);
			}
			
		}
	}
	
	
	
	
	
	private void UpdateText()
	{
		if(counter < deathCounter)
		{			
			var color = GetComponent<TextMesh>().color;
			
			color.a += Time.deltaTime * alphaSpeed;
			
			GetComponent<TextMesh>().color = color;
		}
		
		if(counter > deathCounter)
		{		
			var color = GetComponent<TextMesh>().color;
			
			color.a -= Time.deltaTime * alphaSpeed;
			
			GetComponent<TextMesh>().color = color;
		}
		
		
		// With deathCounter 3, alpha rises for 3 seconds, falls until 6, then updates stop and the
		// text keeps its last alpha.
		if(counter > deathCounter*2)
		{
			showText = false;
			return;
		}
		
		
		
	}
	
	
	
	public void SetTextThoughts(string words)
	{
		GetComponent<TextMesh>().text = words;
		counter = 0;
		showText = true;
		
		GetComponent<TextMesh>().color = startingColor;
	}


    public void SetBlueThoughts(string words)
    {
        GetComponent<TextMesh>().text = words;
        counter = 0;
        showText = true;

        GetComponent<TextMesh>().color = manaColor;
    }
}
