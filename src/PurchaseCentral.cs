/*
 * Holds the gold balance and handles placing an item after purchase. While currentInstantiated is
 * set, Update keeps it under the mouse, lets the player turn it, and drops it into physics on a
 * click once counter has run out. Otherwise Update refreshes the gold labels. EarnMoney and
 * PayMoney change the balance, and DailyReport compares it with the balance at the previous
 * report.
 */
using UnityEngine;

public class PurchaseCentral : MonoBehaviour {
	
	public GameObject currentInstantiated;
	public Vector3 posInst;
	public Quaternion rotInst;
	
	public Transform initialTransform;
	/// <summary>
	/// Seconds left before a click may place the held item. Update counts it down only while an
	/// item is held.
	/// </summary>
	public float counter;
	
	public float money;
	/// <summary>
	/// Balance at the last DailyReport, used as the baseline for the next one.
	/// </summary>
	float yesterdayMoney;
	
	public int beerPrice = 50;
	public int piePrice = 225;
	
	public float surfaceOffset = 1.0f;
	
	public TextMesh moneyLabel01;
	public TextMesh moneyLabel02;
	public LayerMask detectedLayer;
	public Color posMoneyColor;
	public Color negMoneyColor;
	
	public float turnRate = 5.0f;
	public float turn;
	
	public AudioClip turnSound;
	
	bool firstReport = true;
	
	public void InstantiateNow (GameObject itemObj, int price) {
			
			// Spawns the item at initialTransform and tells GlobalCore a purchase happened.
			// PurchaseItem has already taken off the price, and this method does not set
			// currentInstantiated.
			Instantiate(itemObj, initialTransform.position, initialTransform.rotation);
			GameObject.FindGameObjectWithTag("GameMaster").GetComponent<GlobalCore>().BuyItemGeneral();
			
	}
	
	public void NotEnoughMoney () {
		
		GameObject.FindGameObjectWithTag("GameMaster").GetComponent<GlobalCore>().NotEnoughMoney();
		
	}
	
	void GetOnScreenVector () {
		
		Ray mouseRay = Camera.main.ScreenPointToRay(Input.mousePosition);
		RaycastHit hit;
		
		// On a miss, posInst keeps its last value, so the item stays where it was.
		if(Physics.Raycast(mouseRay, out hit, Mathf.Infinity, detectedLayer)) {
			posInst = hit.point + hit.normal * surfaceOffset;
		}
		
	}
	
	void Update () {
		
		if(currentInstantiated != null) {
			
			GetOnScreenVector();

			currentInstantiated.transform.position = posInst;
			
			counter -= Time.deltaTime;
			
			RotateObject();
			
			if (Input.GetButtonDown("Fire1") && counter <= 0f) {
				PlaceItem();
				return;
			}
		}
		
		moneyLabel01.text = money.ToString("F0") + " GOLD";
		moneyLabel02.text = money.ToString("F0") + " GOLD";
		
		if (money < 0f) {
			moneyLabel01.color = negMoneyColor;
		}
		
		if (money >= 0f) {
			moneyLabel01.color = posMoneyColor;
		}
		
	}
	
	void RotateObject () {
		
		turn = Input.GetAxis("Mouse ScrollWheel");
		
		Vector3 itemRotation = currentInstantiated.transform.eulerAngles;
		
		// Fire2 turns the item a fixed 45 degrees with a click sound. The scroll wheel adds turn
		// times turnRate degrees per second on top of that.
		if (Input.GetButtonDown("Fire2")) {
			itemRotation.y += 45f;
			
			audio.clip = turnSound;
			audio.Play();
		}
		
		itemRotation.y += turn * Time.deltaTime * turnRate;
		
		currentInstantiated.transform.eulerAngles = itemRotation;
		
	}
	
	void PlaceItem () {
		
		// Enabling the collider and making the rigidbody non-kinematic lets the item fall and
		// collide as a physics object. Clearing currentInstantiated at the end stops Update from
		// moving it.
		currentInstantiated.collider.enabled = true;
		
		if (currentInstantiated.GetComponent<ItemController>().isRigidbodySound) {
			// sounds needs at least one clip when isRigidbodySound is set.
			currentInstantiated.audio.clip = currentInstantiated.GetComponent<ItemController>().sounds[Random.Range(0, currentInstantiated.GetComponent<ItemController>().sounds.Length)];
			currentInstantiated.audio.Play();
		}
		
		currentInstantiated.rigidbody.isKinematic = false;
		
		if (currentInstantiated.GetComponent<ItemController>().textHelp != null) {
			currentInstantiated.GetComponent<ItemController>().textHelp.SetActive(false);
		}
		
		currentInstantiated = null;
		
	}
	
	public void EarnMoney (int amount) {
		money += amount;
	}
	
	public void PayMoney (int amount) {
		// Neither method checks bounds, so the balance may go below zero, which turns moneyLabel01
		// to negMoneyColor.
		money -= amount;
	}
	
	public void DailyReport () {
		
		// The first call only stores the baseline and reports nothing.
		if (firstReport) {
			firstReport = false;
			yesterdayMoney = money;
		}
		
		else if (!firstReport) {
			
			// The difference falls into bands split at 300, 600 and 1200. For example, a baseline
			// of 1000 and a balance of 1450 give a gain of 450, which picks the 300 to 600
			// message. Losses use the same bands mirrored.
			if(money > yesterdayMoney) {
				
				if (money - yesterdayMoney < 300f) {
					GetComponent<MessageMaster>().AddGreenMessage("Daily Financial Report\n \nWe have made " + (money-yesterdayMoney).ToString() + " GOLD today. There is definitely room for improvement.");
				}
				
				if (money - yesterdayMoney < 600f && money - yesterdayMoney >= 300f) {
					GetComponent<MessageMaster>().AddGreenMessage("Daily Financial Report\n \nWe have made " + (money-yesterdayMoney).ToString() + " GOLD today. This isn't too bad. On second thought, we are doing just fine. Keep it up!");
				}
				
				if (money - yesterdayMoney < 1200f && money - yesterdayMoney >= 600f) {
					GetComponent<MessageMaster>().AddGreenMessage("Daily Financial Report\n \nWe have made " + (money-yesterdayMoney).ToString() + " GOLD today. Keep this pace up! Impressive day!");
				}
				
				if (money - yesterdayMoney >= 1200f) {
					GetComponent<MessageMaster>().AddGreenMessage("Daily Financial Report\n \nWe have made " + (money-yesterdayMoney).ToString() + " GOLD today and we are definitely making too much money!!!! oh yeah~!");
				}
				
			}
			
			if (money == yesterdayMoney) {
				GetComponent<MessageMaster>().AddGreenMessage("Daily Financial Report\n \nWe haven't made any gold but nor have we lost any. See if there are areas where expenditures can be cut or invest in areas for increased profit. While this isn't terribly bad, we should always try to maximize profit at all times.");
			}
			
			if (money < yesterdayMoney) {
				
				if (money - yesterdayMoney > -300f) {
					GetComponent<MessageMaster>().AddGreenMessage("Daily Financial Report\n \nWe have lost " + (yesterdayMoney - money).ToString() + " GOLD today. There is cost to everything and business isn't an exception. Let's not get too worried about this.");
				}
				
				if (money - yesterdayMoney > -600f && money - yesterdayMoney <= -300f) {
					GetComponent<MessageMaster>().AddGreenMessage("Daily Financial Report\n \nWe have lost " + (yesterdayMoney - money).ToString() + " GOLD today. This isn't a big deal but you should definitely revise your financial plans from now on.");
				}
				
				if (money - yesterdayMoney > -1200f && money - yesterdayMoney <= -600f) {
					GetComponent<MessageMaster>().AddGreenMessage("Daily Financial Report\n \nWe have lost " + (yesterdayMoney - money).ToString() + " GOLD today. Let's hope we have a better day tomorrow.");
				}
				
				if (money - yesterdayMoney <= -1200f) {
					GetComponent<MessageMaster>().AddGreenMessage("Daily Financial Report\n \nWe have lost " + (yesterdayMoney - money).ToString() + " GOLD today and this is not good. If this downward trend continues we have a problem.");
				}
				
			}
			
			// After every report except the first, the baseline moves to today's balance.
			yesterdayMoney = money;
			
		}
		
	}
	
}
