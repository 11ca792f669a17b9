/*
 * A clickable message icon. The first click fills the shared message panel with the form that
 * matches its type and slides the panel in. After OnKill, the icon falls away and then asks
 * MessageMaster to drop it from its list.
 */
using UnityEngine;

/// <summary>
/// type selects the panel form: 0 and 1 notice, 2 finance, 3 wage, 4 investment, 5 offer.
/// </summary>
public class MessageBall : MonoBehaviour {
	public string baseText;
	public int type;
	public GameObject messagePanel;
	public bool clicked;
	bool dropFade;
	public GameObject objectObj;
	public int newWage;
	public int nextOffer;
	float dropCounter;
	MessageMaster messageMaster;

	void Awake(){
		messagePanel = GameObject.FindGameObjectWithTag("MessagePanel");
	}
	public void OnClickMessage(){
		// Because clicked stays set, later clicks are ignored and the panel opens only once per
		// message.
		if (!clicked){
			if (type == 0 || type == 1){
				messagePanel.GetComponent<MessageController>().NotificationForm(this.gameObject, baseText);
			}
			if (type == 2){
				messagePanel.GetComponent<MessageController>().FinancialForm(this.gameObject, baseText);
			}
			if (type == 3){
				messagePanel.GetComponent<MessageController>().WageForm(this.gameObject, baseText, objectObj, newWage);
			}
			if (type == 4){
				messagePanel.GetComponent<MessageController>().Investment(this.gameObject, baseText, objectObj);
			}
			if (type == 5){
				messagePanel.GetComponent<MessageController>().Offer(this.gameObject, baseText, nextOffer);
			}
			messagePanel.GetComponent<TweenPosition>().PlayForward();
			clicked = true;
		}
	}
	public void OnKill(){
		dropFade = true;
		transform.GetChild(0).gameObject.GetComponent<TweenPosition>().enabled = false;
	}
	/// <summary>
	/// After OnKill the icon drops 500 local units per second. Once more than three seconds have
	/// passed (about 1500 units), it is handed to KillMessage and its child is hidden.
	/// </summary>
	void FixedUpdate(){
		if (dropFade){
			Vector3 newPos = transform.localPosition;
			newPos.y -= Time.deltaTime * 500;
			transform.localPosition = newPos;
			dropCounter += Time.deltaTime;
			if (dropCounter > 3){
				dropFade = false;
				messageMaster = GameObject.FindGameObjectWithTag("GameMaster").GetComponent<MessageMaster>();
				messageMaster.KillMessage(this.gameObject);
				transform.GetChild(0).gameObject.SetActive(false);
			}
		}
	}
}
