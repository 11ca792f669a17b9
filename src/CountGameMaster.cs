/*
 * Runs a counting game. After three seconds, minions spawn at random points until targetCount have
 * appeared, and each Space press adds to shutterCounter with a sound and flash. Fifteen seconds
 * after the last spawn, a chain of flag-guarded branches on the shared timer t plays out. It shows
 * the player's count, then counts up the real total while placing standing minions in a grid. It
 * then plays win or lose and shows the next-stage button.
 */
using UnityEngine;

public class CountGameMaster : MonoBehaviour {
	//If space is pressed and canShutter == true
	//Add to shutterCount.
	//Flash light
	//Play sound

	public bool canShutter;
	public AudioClip shutterSound;
	public GameObject shutterLight;
	public GameObject messageText;
	public AudioClip lose;
	public AudioClip win;

	public int shutterCounter;
	public int targetCount;
	public int currentCount;
	int minTarget = 30;
	int maxTarget = 45;
	int convictionCount;
	public GameObject[] minions;

	float t;
	bool gameStarted;
	bool collectionTime;
	public GameObject nextStageButton;
	bool declaration;
	public AudioClip[] metalPong;
	int xWay;
	int yWay;
	public Transform convictionPos;
	public GameObject standingMinion;
	bool conviction;
	bool finalScreen;
	bool collectionScreen;
	float nextSpawn = 1f;
	bool gameEnded;
	float spawnCounter;

	public  Transform[] spawnPoint;
	int spawnCount;
	public GameObject spaceLabel;
	public bool isIsolated;




	void Awake ()
	{
		audio.clip = shutterSound;
		messageText.GetComponent<MessageText>().ShowMessage("Get ready to count.");
		// The int Range excludes its max, so the target is 30 to 44.
		targetCount = Random.Range(minTarget, maxTarget);
	}



	void Update () 
	{
		t += Time.deltaTime;

		if(t >= 3f && gameStarted == false)
		{
			messageText.GetComponent<MessageText>().ShowMessage("Here we go!");
			gameStarted = true;
			canShutter = true;
		}


		if(canShutter == true)
		{
			if(Input.GetKeyDown(KeyCode.Space))
			{
				audio.Play();
				shutterLight.GetComponent<ShutterController>().FlashNow();
				shutterCounter += 1;
			}
		}

		// gameEnded and the reset of t come from SpawnMinions when the last minion spawns.
		if(gameEnded == true && collectionTime == false && t > 15)
		{
			collectionTime = true;
			canShutter = false;
			spaceLabel.GetComponent<TweenAlpha>().PlayForward();
		}

		if(collectionTime == true && collectionScreen == false)
		{
			messageText.GetComponent<MessageText>().ShowMessage("let's count.");
			collectionScreen = true;
			t = 0;


		}
		else if(collectionScreen == true && finalScreen == false && t > 3f)
		{
			messageText.GetComponent<MessageText>().ShowMessage("You've counted " + shutterCounter);
			finalScreen = true;
			// Starting at -3 adds a pause before the count-up. Update also adds deltaTime at the
			// top, so t runs at double speed here. The pause lasts about 1.75 s, and then each
			// number follows every 0.25 s.
			t = -3;

		}
		else if(finalScreen == true && conviction == false)
		{
			t += Time.deltaTime;

			if(t >= 0.5f)
			{
				convictionCount ++;
				// Reaching targetCount shows the total instead of placing a minion, so targetCount
				// - 1 standing minions are placed.
				if(convictionCount == targetCount)
				{
					conviction = true;
					messageText.GetComponent<MessageText>().ShowMessage("There were " + targetCount);
					t = 0;
				}
				else
				{
					messageText.GetComponent<MessageText>().ShowMessage(convictionCount + " ");
					int randm = Random.Range(0, metalPong.Length);
					audio.clip = metalPong[randm];
					audio.Play();
					// Each minion spawns at the current marker, and the marker then moves on.
					// Seven go along z in steps of -1.5 before a new row starts 1.5 further along
					// -x.
					Instantiate(standingMinion, convictionPos.position, convictionPos.rotation);
					Vector3 convPos = convictionPos.transform.position;
					xWay ++;
					if(xWay == 7)
					{
						xWay = 0;
						yWay ++;
					}
					convPos.x = 20f + (yWay * -1.5f);
					convPos.z = 4.5f + (xWay * -1.5f);
					convPos.y = 0;
					convictionPos.transform.position = convPos;
					t = 0;
				}
			}


		}
		else if(conviction == true && declaration == false)
		{
			t += Time.deltaTime;
			// With the doubled timer, this waits about 0.5 s.
			if(t > 1)
			{
				// Only an exact match wins.
				if(shutterCounter == targetCount)
				{
					audio.clip = win;
				}
				if(shutterCounter != targetCount)
				{
					audio.clip = lose;
				}

				audio.Play();
				declaration = true;
				nextStageButton.GetComponent<TweenAlpha>().PlayForward();
			}
		}

		SpawnMinions();






	}

	/// <summary>
	/// Spawns one random minion at a random point every 0.5 to 2 seconds. The fixed ranges need at
	/// least six spawn points and four minion prefabs.
	/// </summary>
	void SpawnMinions()
	{
		if(gameStarted)
		{
			if(gameEnded == false)
			{
				spawnCounter += Time.deltaTime;
				if(currentCount != targetCount)
				{
					if(spawnCounter > nextSpawn)
					{
						spawnCounter = 0;
						nextSpawn = Random.Range(0.5f, 2f);
						int randomSpawn = Random.Range(0, 6);
						int randomMinion = Random.Range(0, 4);

						spawnCount += 1;

						Instantiate(minions[randomMinion], spawnPoint[randomSpawn].position, spawnPoint[randomSpawn].rotation);



						if(spawnCount == targetCount)
						{
							gameEnded = true;
							t = 0;
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// isIsolated picks the scene to return to: MainMenu when true, Loading otherwise.
	/// </summary>
	public void ProceedButton()
	{
		if(!isIsolated)
		{
			Application.LoadLevel("Loading");
		}
		if(isIsolated)
		{
			Application.LoadLevel("MainMenu");
		}
	}
}
