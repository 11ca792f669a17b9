using UnityEngine;

public class TimedMessageMaker : MonoBehaviour {
	
	float t;
	
	bool messageSystem = true;
	bool welcomeMessage = true;
	bool secondWelcomeMessage = true;
	bool finWelcomeMessage = true;
	bool randomizedChallenge;
	float welcomeMessageTime = 2f;
	float secondWelcomeMessageTime = 6f;
	float finWelcomeMessageTime = 4f;
	
	public string welcomeTextTitle;
	public string welcomeText;
	
	public string secondWelcomeTextTitle;
	public string secondWelcomeText;

	public MessageMaster messageMaster;
	
	public GameObject[] eventStone;
	
	/// <summary>
	/// The welcome timeline runs on t from startup: red at 2s, financial at 4s, second red at 6s,
	/// after which t is reset and the random challenges begin.
	/// </summary>
	void FixedUpdate () {
		
		if (messageSystem) {
			
			t += Time.deltaTime;
			
			if(welcomeMessage == true && t > welcomeMessageTime) {
				welcomeMessage = false;
				messageMaster.AddRedMessage(welcomeTextTitle + " \n \n" + welcomeText);
			}
			
			if(finWelcomeMessage == true && t > finWelcomeMessageTime) {
				finWelcomeMessage = false;
				messageMaster.AddGreenMessage("First Day Financial Report\n \nYour initial capital is " + GetComponent<PurchaseCentral>().money + " GOLD. Monitor your gold balance to make sure that the tavern is financially stable. Be mindful of expenditure and incoming gold at all times.\n \nAlso note that daily wage gets paid at 6pm everyday.");
			}
			
			if(secondWelcomeMessage == true && t > secondWelcomeMessageTime) {
				secondWelcomeMessage = false;
				messageMaster.AddRedMessage(secondWelcomeTextTitle + " \n \n" + secondWelcomeText);
				t = 0;
				messageSystem = false;
				randomizedChallenge = true;
			}
			
		}
		
		// Once the intro ends, a random event stone is made every 300 s.
		if(randomizedChallenge) {
			t += Time.deltaTime;
			if(t > 300f) {
				t = 0f;
				int rand = Random.Range(0, eventStone.Length);
				Instantiate(eventStone[rand], transform.position, transform.rotation);
			}
		}
		
	}
	
}
