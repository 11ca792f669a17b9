/*
 * Fills one shared message panel for whichever message ball was clicked, and handles the panel's
 * buttons. Each form method sets which buttons show and remembers the calling ball as owner.
 * Notice and finance forms offer only Close, while wage, investment and offer forms offer Yes and
 * No and store the data those buttons need. Every button reverses the panel tween; on a handled
 * case it also tells the owner to fall away and clears owner, so a form method must run before any
 * button.
 */
using UnityEngine;

public class MessageController : MonoBehaviour {

	public UILabel baseText;
	public GameObject yesButton;
	public GameObject noButton;
	public GameObject closeButton;
	/// <summary>
	/// The message ball that opened the current form; the buttons read its type to choose a branch.
	/// </summary>
	GameObject owner;
	public UILabel playerAddress;
	GameObject objectObj;
	int newWage;
	bool wageMessage;
	bool investmentMessage;
	bool offerMessage;
	public LevelClear levelClear;
	int currentOffer;

	
	public void NotificationForm(GameObject fromObj, string textMessage){
		yesButton.SetActive(false);
		noButton.SetActive(false);
		baseText.gameObject.SetActive(true);
		baseText.text = textMessage;
		playerAddress.gameObject.SetActive(false);
		closeButton.SetActive(true);
		owner = fromObj;
	}
	public void FinancialForm(GameObject fromObj, string textMessage){
		yesButton.SetActive(false);
		noButton.SetActive(false);
		baseText.gameObject.SetActive(true);
		baseText.text = textMessage;
		playerAddress.gameObject.SetActive(false);
		closeButton.SetActive(true);
		owner = fromObj;
	}
	public void WageForm(GameObject fromObj, string textMessage, GameObject employee, int newWageAmount){
		yesButton.SetActive(true);
		noButton.SetActive(true);
		baseText.gameObject.SetActive(true);
		baseText.text = textMessage;
		playerAddress.gameObject.SetActive(false);
		closeButton.SetActive(false);
		owner = fromObj;
		wageMessage = true;
		objectObj = employee;
		newWage = newWageAmount;
	}
	public void Investment(GameObject fromObj, string textMessage, GameObject eventStone){
		yesButton.SetActive(true);
		noButton.SetActive(true);
		baseText.gameObject.SetActive(true);
		baseText.text = textMessage;
		playerAddress.gameObject.SetActive(false);
		closeButton.SetActive(false);
		owner = fromObj;
		// This flag, not the ball type, routes Yes and No to the event stone. It stays set until
		// one of those buttons is pressed.
		investmentMessage = true;
		objectObj = eventStone;
	}
	public void Offer(GameObject fromObj, string textMessage, int nextOffer){
		yesButton.SetActive(true);
		noButton.SetActive(true);
		baseText.gameObject.SetActive(true);
		baseText.text = textMessage;
		playerAddress.gameObject.SetActive(false);
		closeButton.SetActive(false);
		owner = fromObj;
		// Kept until Yes passes it to the next level or No resets it to zero.
		currentOffer = nextOffer;
	}
	public void OnClickClose(){
		GetComponent<TweenPosition>().PlayReverse();
		owner.GetComponent<MessageBall>().OnKill();
		owner = null;
	}
	public void OnClickNo(){
		GetComponent<TweenPosition>().PlayReverse();
		// Branches are checked in this order: wage type, then the investment flag, then offer
		// type. For any other type only the tween reverses, and owner is kept.
		if (owner.GetComponent<MessageBall>().type == 3){
			objectObj.GetComponent<EmployeeAI>().DeclineDemand();
			owner.GetComponent<MessageBall>().OnKill();
			owner = null;
		}else if (investmentMessage){
			investmentMessage = false;
			objectObj.GetComponent<EventStone>().KillStone();
			owner.GetComponent<MessageBall>().OnKill();
			owner = null;
		}else if (owner.GetComponent<MessageBall>().type == 5){
			currentOffer = 0;
			owner.GetComponent<MessageBall>().OnKill();
			owner = null;
		}
	}
	public void OnClickYes(){
		GetComponent<TweenPosition>().PlayReverse();
		if (owner.GetComponent<MessageBall>().type == 3){
			objectObj.GetComponent<EmployeeAI>().AcceptDemand(newWage);
			owner.GetComponent<MessageBall>().OnKill();
			owner = null;
		}else if (investmentMessage){
			investmentMessage = false;
			objectObj.GetComponent<EventStone>().DoInvestment();
			owner.GetComponent<MessageBall>().OnKill();
			owner = null;
		}else if (owner.GetComponent<MessageBall>().type == 5){
			levelClear.ToNextLevel(currentOffer);
			owner.GetComponent<MessageBall>().OnKill();
			owner = null;
		}
	}
}
