/*
 * Posts a blue message when spawned: either a tiredness enchantment or a randomly priced
 * investment offer tied to this object. DoInvestment rolls against the stored probability, then
 * either adds the cash reward or subtracts the cash cost on PurchaseCentral. Either way, the
 * object is destroyed four seconds later.
 */
using UnityEngine;

public class EventStone : MonoBehaviour {
	
	//ENABLE YOU WANT TO DO
	public bool enchantTiredness = false;
	public bool riskyInvestment = false;
	
	//misc
	public string[] mainText;
	
	private int probability;
	private int cashReward;
	private int fameReward;
	private int cashCost;
	private int fameCost;
	
    private MessageMaster messageMaster;
    private PurchaseCentral purchaseCentral;
	void Awake()
	{
		messageMaster = GameObject.FindGameObjectWithTag("GameMaster").GetComponent<MessageMaster>();	
		
        purchaseCentral = GameObject.FindGameObjectWithTag("GameMaster").GetComponent<PurchaseCentral>();


        if(enchantTiredness)
		{
			messageMaster.AddBlueMessageEnchantTiredness();
		}
		
		else if (riskyInvestment)
		{
			var mainTextPlayed = Random.Range(0, mainText.Length);

			// Integer ranges exclude the top value: probability 40 to 93, cash reward 1000 to
			// 3000, fame reward 8 to 72, cash cost 0 or 1000, fame cost 10 to 90.
			probability = Random.Range(40, 94);
			cashReward = Random.Range(1,4) * 1000;
			fameReward = Random.Range(1, 10) * 8;
			cashCost = Random.Range(0, 2) * 1000;
			fameCost = Random.Range(1, 10) * 10;
			
			messageMaster.AddBlueMessageInvestment(gameObject, mainText[mainTextPlayed],probability, cashReward, fameReward, cashCost, fameCost);
		}
	}

    public void KillStone()
    {
        Destroy(this.gameObject, 4f);
    }

    public void DoInvestment()
	{
		// Chance runs from 0 to 99 and ties win, so a probability of 40 gives 41 winning values
		// out of 100.
		var chance = Random.Range(0, 100);
		if(chance <= probability)
		{
			Win();
		}
		
		else if(chance> probability)
		{
			Lose();
		}
		
	}
	
	private void Win()
	{
		Debug.Log("Win");
		
		purchaseCentral.money += cashReward;


        KillStone();
	}
	
	private void Lose()
	{
		Debug.Log("Lose");

        purchaseCentral.money -= cashCost;


        KillStone();
    }
	
}
