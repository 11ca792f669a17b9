/*
 * ShowMessage sets the text at full opacity. FixedUpdate then fades it out at 0.1 alpha per
 * second, so a message vanishes in ten seconds.
 */
using UnityEngine;

public class MessageText : MonoBehaviour {
	public bool message;
	float counter;
	public void ShowMessage(string text){
		GetComponent<TextMesh>().text = text;
		Color col = GetComponent<TextMesh>().color;
		col.a = 1f;
		GetComponent<TextMesh>().color = col;
	}

	void FixedUpdate () {
		if(GetComponent<TextMesh>().color.a > 0)
		{
			Color col = GetComponent<TextMesh>().color;
			col.a -= Time.deltaTime * 0.1f;
			this.GetComponent<TextMesh>().color = col;
		}
	}
}
