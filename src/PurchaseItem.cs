/*
 * Buys one item. It finds PurchaseCentral by the GameMaster tag if none is assigned. If the
 * balance covers the price, with equal counting as enough, it plays cashIn, deducts the price and
 * spawns the item. Otherwise it plays reject and reports the lack of gold.
 */
using UnityEngine;

public class PurchaseItem : MonoBehaviour {
	public PurchaseCentral purchaseCentral;
	
	public int price;
	public GameObject item;
	
	public AudioClip cashIn;
	public AudioClip reject;
	
	public void PurchaseNow () {
		
		if (purchaseCentral == null) {
			purchaseCentral = GameObject.FindGameObjectWithTag("GameMaster").GetComponent<PurchaseCentral>();
		}
		
		if (purchaseCentral.money >= price) {
			audio.clip = cashIn;
			audio.Play();
			
			purchaseCentral.money -= price;
			purchaseCentral.InstantiateNow(item, price);
		}
		
		else if (purchaseCentral.money < price) {
			audio.clip = reject;
			audio.Play();
			
			purchaseCentral.NotEnoughMoney();
		}
		
	}
	
}
