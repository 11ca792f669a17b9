/*
 * Runs a three-card guessing game as a timed state machine in FixedUpdate. SlideComplete starts a
 * reveal phase: the cards flip one by one, then flip back. Twenty shuffles follow, each moving the
 * cards to a random permutation of the slot transforms. The cards then open for hover and click
 * through OnMouseOverCard. ShowResults takes the clicked card, and after two seconds a reward or
 * loss message plays. The single timer t is reset between phases, so each phase measures its own
 * delays from zero.
 */
using UnityEngine;

public class CardGameController : MonoBehaviour {

	public Transform[] cards;
	public Transform[] cardPosition;
	int currentStage;
	public bool[] phase;
	public GameObject levelObj;
	public AnimationCurve cardCurve;

	float t;
	bool card1flip;
	bool card2flip;
	bool card3flip;
	bool levelflip;
	bool cardbackflip;

	int card01;
	int card02;
	int card03;
	float shuffleSpeed = 1f;
	int numberOfShuffles = 20;

	bool slideDone;
	bool startShuffle;
	public GameObject messageText;
	public AudioClip putCardDown;
	public AudioClip flipCard;
	public AudioClip shuffleSound;
	public AudioClip rewardSound;
	public AudioClip lossSound;
	bool letPlayerChoose;
	int shuffleCount;
	bool results;
	GameObject selectedCard;

	public void SlideComplete(){
		if(slideDone == false)
		{
			slideDone = true;
		}
	}

	void Awake () {
		audio.PlayDelayed(0.4f);
		messageText.GetComponent<MessageText>().ShowMessage("Let's play Yabawe.");
	}
	
	/// <summary>
	/// Each branch below tests its own flag, and the reveal branches return after firing. So at
	/// most one reveal step runs per physics step, in the fixed order 1 s, 2 s, 3 s, 6 s, 8 s.
	/// </summary>
	void FixedUpdate () {
		if(slideDone)
		{
			if(t == 0)
			{
				messageText.GetComponent<MessageText>().ShowMessage("Look carefully.");
			}
			t += Time.deltaTime;

			if(t >= 1 && card1flip == false)
			{
				audio.clip = flipCard;
				audio.Play();
				cards[0].GetComponent<TweenRotation>().PlayForward();
				cards[0].GetComponent<TweenPosition>().PlayForward();
				card1flip = true;
				return;
			}
			else if(t >= 2 && card2flip == false)
			{
				// The flipCard clip was assigned at the one-second step, so this Play and the next
				// one repeat it.
				audio.Play();
				cards[1].GetComponent<TweenRotation>().PlayForward();
				cards[1].GetComponent<TweenPosition>().PlayForward();
				card2flip = true;
				return;
			}
			else if(t >= 3 && card3flip == false)
			{
				audio.Play();
				messageText.GetComponent<MessageText>().ShowMessage("Follow the barrel.");

				cards[2].GetComponent<TweenRotation>().PlayForward();
				cards[2].GetComponent<TweenPosition>().PlayForward();
				levelObj.GetComponent<TweenRotation>().PlayForward();
				card3flip = true;
				return;
			}
			else if(t >= 6 && levelflip == false)
			{
				messageText.GetComponent<MessageText>().ShowMessage("Get ready.");
				levelObj.GetComponent<TweenRotation>().PlayForward();
				levelflip = true;
				return;
			}
			else if(t >= 8 && cardbackflip == false)
			{
				audio.clip = putCardDown;
				audio.Play();
				cards[0].GetComponent<TweenRotation>().PlayReverse();
				cards[0].GetComponent<TweenPosition>().PlayReverse();
				cards[1].GetComponent<TweenRotation>().PlayReverse();
				cards[1].GetComponent<TweenPosition>().PlayReverse();
				cards[2].GetComponent<TweenRotation>().PlayReverse();
				cards[2].GetComponent<TweenPosition>().PlayReverse();
				levelObj.GetComponent<TweenRotation>().PlayReverse();
				cardbackflip = true;
				messageText.GetComponent<MessageText>().ShowMessage("YABAWE!");
			}

			// The eight-second branch does not return, so this handoff to shuffling can follow in
			// the same step once t reaches 9.
			if(cardbackflip == true && t >= 9f)
			{
				slideDone = false;
				startShuffle = true;
				t = 0;
				return;
			}

		}

		if(startShuffle)
		{
			// A new permutation is chosen only at the start of each shuffle, when t has just been
			// reset to zero.
			if(t == 0 && shuffleCount < numberOfShuffles)
			{
				ShuffleCardPos();
				audio.clip = shuffleSound;
				audio.Play();
			}

			if(shuffleCount < numberOfShuffles)
			{
				// t is both the lerp fraction and the round clock. At shuffleSpeed 1 and a 0.02 s
				// step, one round takes about 50 steps.
				t += Time.deltaTime * shuffleSpeed;

				// The lerp restarts from the card's current position with a growing t, so the
				// cards ease in and reach their slots by t = 1.
				cards[0].position = Vector3.Lerp(cards[0].position, cardPosition[card01].position, t);
				cards[1].position = Vector3.Lerp(cards[1].position, cardPosition[card02].position, t);
				cards[2].position = Vector3.Lerp(cards[2].position, cardPosition[card03].position, t);

				Vector3 c1 = cardPosition[card01].position;
				Vector3 c2 = cardPosition[card02].position;
				Vector3 c3 = cardPosition[card03].position;
				// The slot transforms themselves are raised along cardCurve, each by a different
				// factor. The cards chasing them arc at different heights.
				c1.y = cardCurve.Evaluate(t) * 0.4f;
				c2.y = cardCurve.Evaluate(t) * 0.2f;
				c3.y = cardCurve.Evaluate(t) * 0.8f;


				cardPosition[card01].position = c1;
				cardPosition[card02].position = c2;
				cardPosition[card03].position = c3;



				if(t >= 1)
				{
					shuffleCount ++;
					// The speed starts at 1 and grows by 0.2 per round. Once it reaches 3, it
					// drops back to 0.2, which gives one slow round after each fast run.
					shuffleSpeed += 0.2f;
					if(shuffleSpeed >= 3)
					{
						messageText.GetComponent<MessageText>().ShowMessage("Focus...");
						shuffleSpeed = 0.2f;
						t = 0;
					}
					t = 0;
					return;
				}
			}

			if(shuffleCount >= numberOfShuffles)
			{
				// After the last shuffle there is a three-second pause before choosing is allowed.
				t += Time.deltaTime;
				if(t > 3)
				{
					startShuffle = false;
					messageText.GetComponent<MessageText>().ShowMessage("Where is the barrel?");
					letPlayerChoose = true;
					return;
				}
			}
		}

		if(letPlayerChoose == true)
		{
			cards[0].GetComponent<OnMouseOverCard>().canRise = true;
			cards[1].GetComponent<OnMouseOverCard>().canRise = true;
			cards[2].GetComponent<OnMouseOverCard>().canRise = true;
			// t stays at zero while the player chooses, so the results timer starts from zero.
			t = 0f;
		}

		if(results == true)
		{
			t += Time.deltaTime;

			if(t > 2)
			{
				// Only cards[1] counts as the winning card, wherever the shuffles moved it.
				if(selectedCard == cards[1].gameObject)
				{
					messageText.GetComponent<MessageText>().ShowMessage("That's a free barrel for next level!");
					audio.clip = rewardSound;
					audio.Play();
					results = false;
				}
				if(selectedCard != cards[1].gameObject)
				{
					messageText.GetComponent<MessageText>().ShowMessage("Better luck next time.");
					audio.clip = lossSound;
					audio.Play();
					results = false;
				}
			}
		}
		
	}

	/// <summary>
	/// Builds a random permutation of slots 0 to 2 by redrawing on clashes. Range(0,3) returns ints
	/// 0 to 2. Example: draws 1, 1, 1 redraw card02 until it is 0 or 2, say 2, then card03 can only
	/// end as 0.
	/// </summary>
	void ShuffleCardPos()
	{
		card01 = Random.Range(0,3);
		card02 = Random.Range(0,3);
		card03 = Random.Range(0,3);
		while(card01 == card02)
		{
			card02 = Random.Range(0,3);
		}
		while(card03 == card01 || card03 == card02)
		{
			card03 = Random.Range(0,3);
		}
		
	}

	/// <summary>
	/// Called by OnMouseOverCard on a click. It turns hovering off on all three cards, so only one
	/// choice counts.
	/// </summary>
	public void ShowResults(GameObject flippedCard)
	{
		selectedCard = flippedCard;
		results = true;
		letPlayerChoose = false;
		cards[0].GetComponent<OnMouseOverCard>().canRise = false;
		cards[1].GetComponent<OnMouseOverCard>().canRise = false;
		cards[2].GetComponent<OnMouseOverCard>().canRise = false;
	}

}
