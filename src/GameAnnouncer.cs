/*
 * Locks the cursor at start and shows the text message once, one second later, through
 * MessageText. Proceed loads the final scene.
 */
using UnityEngine;

public class GameAnnouncer : MonoBehaviour {
	public GameObject textMessage;
	public string text;
	float t;
	bool welcomeMessage;
	
	// Use this for initialization
	void Start () {
		Screen.lockCursor = true;
	}

	void FixedUpdate (){
		if(welcomeMessage == false)
		{
			t += Time.deltaTime;
			if(t > 1)
			{
				textMessage.GetComponent<MessageText>().ShowMessage(text);
				welcomeMessage = true;
			}
		
		}
	}
	
	public void Proceed()
	{
		Application.LoadLevel("FinalScene");
	}
}
