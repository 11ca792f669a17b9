/*
 * Creates message balls and keeps the visible ones lined up. Each Add method spawns a prefab by
 * colour, sets the ball's text, type and any data its buttons need, parents it under messageParent
 * at local x 2600, appends it to messageList and requests a realign. LateUpdate then slides the
 * balls one at a time, in list order, to x = index times 45. KillMessage moves a ball from
 * messageList to killedList and requests another pass, so the later balls close the gap.
 */
using UnityEngine;
using System.Collections.Generic;

public class MessageMaster : MonoBehaviour {
	public enum messageType {redWarning, 
							blueNotice,
							greenFinance
		}
	public GameObject redMessage;
	public GameObject blueMessage;
	public GameObject greenMessage;
	public Transform messageParent;
	/// <summary>
	/// All Add methods share this field, and it holds only the most recently created ball.
	/// </summary>
	GameObject newMessage;
	/// <summary>
	/// Set when a realign is requested while a pass is running; any number of such requests
	/// collapse into a single extra pass.
	/// </summary>
	bool reserveAlignment;

	public List<GameObject> messageList = new List<GameObject>();
	public List<GameObject> killedList = new List<GameObject>();

	public void AddRedMessage(string messageString){
		newMessage = Instantiate(redMessage, transform.position, transform.rotation) as GameObject;
		newMessage.GetComponent<MessageBall>().baseText = messageString;
		newMessage.GetComponent<MessageBall>().type = 0;
		newMessage.transform.parent = messageParent;
		newMessage.transform.localEulerAngles = new Vector3(0,0,0);
		newMessage.transform.localScale = new Vector3(1,1,1);
		// Each ball starts far to the right of its slot, and LateUpdate slides it in.
		newMessage.transform.localPosition = new Vector3(2600,0,0);
		messageList.Add(newMessage);
		RealignMessage();
	}
	/// <summary>
	/// This method and the next set no baseText, so the ball keeps whatever text its prefab holds.
	/// </summary>
	public void AddBlueMessage(){
		newMessage = Instantiate(blueMessage, transform.position, transform.rotation) as GameObject;
		newMessage.GetComponent<MessageBall>().type = 1;
		newMessage.transform.parent = messageParent;
		newMessage.transform.localEulerAngles = new Vector3(0,0,0);
		newMessage.transform.localScale = new Vector3(1,1,1);
		newMessage.transform.localPosition = new Vector3(2600,0,0);
		messageList.Add(newMessage);	
		RealignMessage();
	}
	public void AddBlueMessageEnchantTiredness(){
		newMessage = Instantiate(blueMessage, transform.position, transform.rotation) as GameObject;
		newMessage.GetComponent<MessageBall>().type = 1;
		newMessage.transform.parent = messageParent;
		newMessage.transform.localEulerAngles = new Vector3(0,0,0);
		newMessage.transform.localScale = new Vector3(1,1,1);
		newMessage.transform.localPosition = new Vector3(2600,0,0);
		messageList.Add(newMessage);	
		RealignMessage();
	}
	public void AddBlueMessageInvestment(GameObject eventStoneObj, string mainText, float probability, int cashReward, int fameReward, int cashCost, int fameCost){
		newMessage = Instantiate(blueMessage, transform.position, transform.rotation) as GameObject;
		// probability is printed as given and followed by a percent sign, so 35 reads 35% and 0.35
		// reads 0.35%.
		string baseString = "Investment Opportunity\n \n" + mainText + " According to the analysis, there is a " + probability.ToString() + "% chance that this investment will succeed. \n \n Remember that the choice is yours. Would you like to invest in this matter? \n \nInvestment Cost: " + cashCost + " GOLD \n \nInvestment Reward: " + cashReward + " GOLD \n \n";
		newMessage.GetComponent<MessageBall>().baseText = baseString;
		newMessage.GetComponent<MessageBall>().type = 4;
		newMessage.GetComponent<MessageBall>().objectObj = eventStoneObj;
		newMessage.transform.parent = messageParent;
		newMessage.transform.localEulerAngles = new Vector3(0,0,0);
		newMessage.transform.localScale = new Vector3(1,1,1);
		newMessage.transform.localPosition = new Vector3(2600,0,0);
		messageList.Add(newMessage);
		RealignMessage();
	}
	public void AddBlueMessageWage(GameObject employeeObj, string employeeName, int currentWage, int newWage){
		newMessage = Instantiate(blueMessage, transform.position, transform.rotation) as GameObject;
		// The text shows the raise, not the new wage: a current wage of 10 and a new wage of 15
		// print as increased by 5.
		string baseString = "Wage Negotiation\n \n" + employeeName + " feels that he deserves and no longer wishes to work under the current wage. His current wage is " + currentWage + " GOLD per day and he would like it to be increased by " + (newWage - currentWage) + " GOLD. Would you accept his proposal?";
		newMessage.GetComponent<MessageBall>().baseText = baseString;
		newMessage.GetComponent<MessageBall>().type = 3;
		newMessage.GetComponent<MessageBall>().newWage = newWage;
		newMessage.GetComponent<MessageBall>().objectObj = employeeObj;
		newMessage.transform.parent = messageParent;
		newMessage.transform.localEulerAngles = new Vector3(0,0,0);
		newMessage.transform.localScale = new Vector3(1,1,1);
		newMessage.transform.localPosition = new Vector3(2600,0,0);
		messageList.Add(newMessage);
		RealignMessage();
	}
	public void AddBlueMessageOffer(int nextOffer, string storyText){
		newMessage = Instantiate(blueMessage, transform.position, transform.rotation) as GameObject;
		string baseString = "Job Offer\n \nAmazing job! You have handled the running of this tavern superbly. We have a new job opportunity for you at a new location if you are interested. The job comes with a initial investment of " + nextOffer + "GOLD  and needless to say, it is going to be a larger and probably a harder project. Give it some thought and please let me know. \n \n" + storyText + "\n \nAre you interested in taking this job?";
		newMessage.GetComponent<MessageBall>().baseText = baseString;
		newMessage.GetComponent<MessageBall>().nextOffer = nextOffer;
		newMessage.GetComponent<MessageBall>().type = 5;
		newMessage.transform.parent = messageParent;
		newMessage.transform.localEulerAngles = new Vector3(0,0,0);
		newMessage.transform.localScale = new Vector3(1,1,1);
		newMessage.transform.localPosition = new Vector3(2600,0,0);
		messageList.Add(newMessage);
		RealignMessage();
	}
	public void AddGreenMessage(string messageString){
		newMessage = Instantiate(greenMessage, transform.position, transform.rotation) as GameObject;
		newMessage.GetComponent<MessageBall>().baseText = messageString;
		newMessage.GetComponent<MessageBall>().type = 2;
		newMessage.transform.parent = messageParent;
		newMessage.transform.localEulerAngles = new Vector3(0,0,0);
		newMessage.transform.localScale = new Vector3(1,1,1);
		newMessage.transform.localPosition = new Vector3(2600,0,0);
		messageList.Add(newMessage);
		RealignMessage();
	}
	/// <summary>
	/// Realign state: count is the index of the ball moving now, t is its lerp progress from 0 to
	/// 1, and startingPos and refEndPos are the two ends of its move.
	/// </summary>
	bool realign;
	int count = 0;
	float t = 0;
	Vector3 startingPos;
	Vector3 refEndPos;
	float speed;
	public void KillMessage(GameObject ball){
		messageList.Remove(ball);
		killedList.Add(ball);
		RealignMessage();
	}
	/// <summary>
	/// Starts a pass from the first ball if none is running; otherwise it only marks a follow-up
	/// pass.
	/// </summary>
	public void RealignMessage(){
		if (realign == false){
			count = 0;
			realign = true;
			t = 0;
		}else if (realign == true){
			reserveAlignment = true;
		}
	}
	void LateUpdate () {
		if (realign == true){
			if (messageList.Count > 0){
				// A ball's start and target are captured only when t is 0, at the start of its
				// turn. Example: a new fourth ball (count 3) at x 2600 targets 135; the gap is
				// over 100, so speed 0.4 makes the slide last 2.5 seconds.
				if (count < messageList.Count && t == 0 && messageList[count] != null){
					startingPos = messageList[count].transform.localPosition;
					refEndPos = new Vector3((count * 45), 0, 0);
					speed = 1f;
					if (Vector3.Distance(refEndPos, startingPos) > 100){
						speed = 0.4f;
					}
				}
				// A ball already in place still uses its full second at speed 1, so a pass over n
				// settled balls takes about n seconds.
				t += (Time.deltaTime * speed);
				// A null entry at count is not moved, but t still advances at the last speed and
				// count then moves past it.
				if (messageList.Count > 0 && count < messageList.Count && messageList[count] != null){
					messageList[count].transform.localPosition = Vector3.Lerp (startingPos, refEndPos, t);
				}
				if (t >= 1){
					count += 1;
					t = 0;
					// Pass finished. If a request came in during it, one more pass starts from the
					// first ball on the next frame.
					if (count >= messageList.Count){
						count = 0;
						realign = false;
						t = 0;
						if (reserveAlignment == true){
							reserveAlignment = false;
							realign = true;		
						}	
					}
				}
			}
			// An empty list stops any pass and leaves reserveAlignment set if it was set.
			if (messageList.Count == 0){
				realign = false;
			}
		}
	}
}
