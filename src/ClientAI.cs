/*
 * Drives one tavern customer. Each fixed tick runs exit, mug drop, decision, navigation, sitting,
 * drinking and eating in that order. After spawning, the client queues one seatClient job and,
 * once seated, waits ten seconds before ordering beer or pie while its cash covers the running
 * total. Other scripts call SitNowAt, StartDrinking, StartEating and ExitNow to move it through
 * the visit. When it can no longer afford another order, it pays, stands, frees the chair and
 * walks to a random entrance, where it is destroyed.
 */
using UnityEngine;

public class ClientAI : MonoBehaviour {

	public bool isBeer;
	public bool isPie;

	public int hunger;
	public int tired;
	public int thirst;
	public int entertainment;
	public int patience;
	public int cash;

	ClientMaster clientMaster;
	JobQueue jobQueue;

	public bool seated;
	public bool haveSentSeatingRequest;


	public GameObject destinationSeat;

	public bool sitting;
	public bool standing;
	public GameObject sittingTarget;
	public float sitCounter;


	public Transform rightHand;
	public Transform leftHand;
	public Transform head;

	public int cashRange;

	PurchaseCentral purchaseCentral;

	/// <summary>
	/// Counts only while seated with no open order, and nothing in this class resets it, so after
	/// the first ten seconds each later order is placed on the first tick orderedNothing is true
	/// again.
	/// </summary>
	float decideCounter;
	float decideCounterMax = 10f;
	/// <summary>
	/// Set false when an order is queued and set true again when a pie is finished or a mug is
	/// dropped, which reopens ordering.
	/// </summary>
	public bool orderedNothing = true;

	/// <summary>
	/// These counts add up across the visit; cash is only deducted in PayNow, so each new order is
	/// checked against the full total so far.
	/// </summary>
	public int beersOrdered;
	public int piesOrdered;
	/// <summary>
	/// Grows only on ticks where the next order is unaffordable; past 8 seconds the client pays and
	/// stands.
	/// </summary>
	float leaveCounter;

	Quaternion startingRotation;
	/// <summary>
	/// Serves as the 0 to 1 rotation blend while sitting and as the 2 second timer while standing;
	/// both uses reset it to zero.
	/// </summary>
	float t;

	public AudioClip eatingPie;
	public AudioClip finishPie;

	float pieCounter;
	float pieCounterMax = 10f;

	public bool haveMug;
	public GameObject currentMugInHand;


	float drinkCounter;
	float drinkCounterMax = 10f;

	public AudioClip paySound;

	public AudioClip drinking;
	public AudioClip drinkingEnd;

	/// <summary>
	/// Set at the end of drinking; DropMug runs the drop on later ticks and uses dropCounter as its
	/// timer.
	/// </summary>
	bool dropNow;
	float dropCounter;


	public GameObject[] armor;
	public GameObject[] arms;
	public Material[] bodyColor;
	public GameObject meshObj;

	Transform entranceTransform;
	public bool isLeaving;

	private float normalSpeed =1f;
	private float burstSpeed = 2f;

	bool havePie;
	GameObject currentPieInHand;

	public GameObject textMeshObj;


	/// <summary>
	/// Integer Random.Range excludes its upper bound, so each need is 0 to 9 and cash is cashRange
	/// times 1 or 2, so 20 or 40 for a cashRange of 20.
	/// </summary>
	public void RandomizeClient(){
		hunger = Random.Range(0, 10);
		tired = Random.Range(0, 10);
		thirst = Random.Range(0, 10);
		entertainment = Random.Range(0, 10);
		patience = Random.Range(0, 10);
		cash = cashRange * Random.Range(1,3);
	}


	void Awake () {
		// Needs an object tagged GameMaster that carries ClientMaster, JobQueue and
		// PurchaseCentral; the first destination is a random lobby point.
		clientMaster = GameObject.FindGameObjectWithTag("GameMaster").GetComponent<ClientMaster>();
		jobQueue = GameObject.FindGameObjectWithTag("GameMaster").GetComponent<JobQueue>();
		purchaseCentral = GameObject.FindGameObjectWithTag("GameMaster").GetComponent<PurchaseCentral>();
		destinationSeat = clientMaster.lobbyTransform[Random.Range(0, clientMaster.lobbyTransform.Length)].gameObject;

		RandomizeArmor();
		RandomizeClient();
	}

	/// <summary>
	/// Drink sets dropNow late in a tick, so DropMug, which runs earlier, picks it up on the
	/// following tick.
	/// </summary>
	void FixedUpdate () {
		ExitShop();
		DropMug();
		MindCore();
		Navigate();
		Sit();
		Drink();
		Eat();
	}

	void MindCore(){
		if(haveSentSeatingRequest == false){
			// If the queue was not found, the request is retried on every tick until it is sent.
			if(jobQueue!=null){
				jobQueue.AddJob(JobQueue.jobType.seatClient, gameObject);
				haveSentSeatingRequest = true;
			}
		}
		if(seated && orderedNothing){
			decideCounter = decideCounter + Time.deltaTime;
			if(decideCounter > decideCounterMax){



				// If both flags are set, a beer order returns first, so a pie order is only tried
				// when beer is unaffordable.
				if(isBeer){
					// With beerPrice 5 and cash 12, the first order needs 5 and the second needs
					// 10, but a third needs 15 and fails.
					if(cash>= purchaseCentral.beerPrice*(beersOrdered+1)){
						orderedNothing = false;
						jobQueue.AddJob(JobQueue.jobType.fetchDrink, gameObject);
						beersOrdered = beersOrdered + 1;
						return;
					}

					if(cash< purchaseCentral.beerPrice*(beersOrdered+1)){
						leaveCounter = leaveCounter + Time.deltaTime;
						if(leaveCounter > 8f){
							// Setting standing hands control to the standing branch of Sit, which
							// later calls ExitNow.
							PayNow();
							standing = true;
							seated = false;
							return;
						}

					}
				}

				if(isPie){
					if(cash>= purchaseCentral.piePrice*(piesOrdered+1)){
						orderedNothing = false;
						jobQueue.AddJob(JobQueue.jobType.cookFood, gameObject);
						piesOrdered = piesOrdered + 1;

						return;
					}
					if(cash< purchaseCentral.piePrice*(piesOrdered+1)){
						leaveCounter = leaveCounter + Time.deltaTime;
						if(leaveCounter > 8f){
							PayNow();
							standing = true;
							seated = false;
							return;
						}
					}
				}


			}

		}
	}

	/// <summary>
	/// Charges for every order of the visit at once; if both flags are set, the pie total replaces
	/// the beer total. For example, 2 beers at 5 cost 10.
	/// </summary>
	void PayNow(){
		int paidValue = 0;
		if(isBeer){
			paidValue = beersOrdered * purchaseCentral.beerPrice;
		}
		if(isPie){
			paidValue = piesOrdered * purchaseCentral.piePrice;
		}
		cash = cash - paidValue;
		purchaseCentral.EarnMoney(paidValue);

		SetThought("+ "+ paidValue +" GOLD");
		audio.clip = paySound;
		audio.Play();
	}



	void Navigate(){
		// The target is reapplied every tick, so changing destinationSeat, as ExitNow does,
		// reroutes the client.
		GetComponent<Movement>().SetTarget(destinationSeat.transform);
	}

	/// <summary>
	/// The target's parent must carry a ChairController, because Sit marks it taken and later frees
	/// it.
	/// </summary>
	public void SitNowAt(GameObject target){
		sittingTarget = target;
		startingRotation = transform.rotation;
		t = 0f; //reset when starting sitting
		sitting = true;
	}

	void Sit(){
		if(sitting){
			// Turning starts only once the client is within 0.1 units of the seat point; t rises
			// by deltaTime, so the turn takes about one second.
			if(Vector3.Distance(transform.position, sittingTarget.transform.position)<0.1f){
				if(sittingTarget!=null){
					t = t + Time.deltaTime;
					transform.rotation = Quaternion.Lerp(startingRotation, sittingTarget.transform.rotation, t);
					// Clamping after the blend lets t land exactly on 1, so the equality check
					// below can succeed.
					t = Mathf.Clamp(t, 0f, 1f);
				}

				if(t==1f){
					sitting = false;
					transform.rotation = sittingTarget.transform.rotation;
					sittingTarget.transform.parent.gameObject.GetComponent<ChairController>().taken = true;

					GetComponent<Animator>().SetTrigger("Sit");
					// Turning the agent off and the obstacle on makes the seated client block
					// other agents instead of steering.
					GetComponent<NavMeshAgent>().enabled =false;
					GetComponent<NavMeshObstacle>().enabled = true;
					t = 0f;
				}
				return;
			}
		}
		if(standing){
			// The Stand trigger is set on every tick of the 2 second wait.
			GetComponent<Animator>().SetTrigger("Stand");
			t= t + Time.deltaTime;
			if(t>2f){
				// The obstacle is disabled before the agent is re-enabled, so the two are never
				// enabled together; the chair is then cleared of both taken and reserved.
				GetComponent<NavMeshObstacle>().enabled = false;
				GetComponent<NavMeshAgent>().enabled = true;
				sittingTarget.transform.parent.gameObject.GetComponent<ChairController>().taken = false;

				sittingTarget.transform.parent.gameObject.GetComponent<ChairController>().reserved =false;
				standing = false;
				t = 0f;
				ExitNow();
			}
		}
	}

	/// <summary>
	/// On the first tick after StartEating the hand tween and head look-at start; between 4 and 10
	/// seconds the eating clip replays whenever it stops; after 10 seconds the pie is destroyed,
	/// hunger drops by one and ordering reopens.
	/// </summary>
	void Eat(){
		if(havePie){
			if(pieCounter==0f){
				audio.clip = eatingPie;
				GetComponent<IKCtrl>().leftHandObj.GetComponent<TweenPosition>().PlayForward();
				GetComponent<IKCtrl>().leftHandObj.GetComponent<TweenRotation>().PlayForward();
				GetComponent<Animator>().SetLookAtPosition(currentPieInHand.transform.position);
				GetComponent<Animator>().SetLookAtWeight(0.8f);
			}
			pieCounter = pieCounter + Time.deltaTime;
			if(pieCounter>4f && pieCounter < pieCounterMax && !audio.isPlaying){
				audio.Play();
			}
			if(pieCounter> pieCounterMax){
				audio.PlayOneShot(finishPie);
				GetComponent<IKCtrl>().leftHandObj.GetComponent<TweenPosition>().PlayReverse();
				GetComponent<IKCtrl>().leftHandObj.GetComponent<TweenRotation>().PlayReverse();
				GetComponent<Animator>().SetLookAtWeight(0f);
				Destroy(currentPieInHand.gameObject);
				hunger--;
				havePie = false;
				currentPieInHand = null;
				orderedNothing = true;
				textMeshObj.GetComponent<FaceCamera>().SetBlueThoughts("Mana++");
				GetComponent<IKCtrl>().SetIK(false);
			}
		}

	}

	/// <summary>
	/// Follows the same timing as eating; at the end the mug is marked empty, foam hidden and
	/// flagged for washing, and dropNow starts the drop.
	/// </summary>
	void Drink(){
		if(haveMug){
			if(drinkCounter==0f){
				dropNow = false;
				audio.clip = drinking;
				GetComponent<IKCtrl>().leftHandObj.GetComponent<TweenPosition>().PlayForward();
				GetComponent<IKCtrl>().leftHandObj.GetComponent<TweenRotation>().PlayForward();
				GetComponent<Animator>().SetLookAtPosition(currentMugInHand.transform.position);
				GetComponent<Animator>().SetLookAtWeight(0.8f);
			}
			drinkCounter = drinkCounter + Time.deltaTime;
			if(drinkCounter>4f && drinkCounter < drinkCounterMax && !audio.isPlaying){
				audio.Play();
			}
			if(drinkCounter> drinkCounterMax){
				audio.PlayOneShot(drinkingEnd);
				GetComponent<IKCtrl>().leftHandObj.GetComponent<TweenPosition>().PlayReverse();
				GetComponent<IKCtrl>().leftHandObj.GetComponent<TweenRotation>().PlayReverse();
				GetComponent<Animator>().SetLookAtWeight(0f);
				currentMugInHand.transform.GetComponent<MugController>().filled = false;
				currentMugInHand.transform.GetComponent<MugController>().beerFoam.SetActive(false);
				currentMugInHand.GetComponent<MugController>().forWash = true;
				thirst--;
				haveMug = false;
				dropNow = true;
				textMeshObj.GetComponent<FaceCamera>().SetBlueThoughts("Health++");
				GetComponent<IKCtrl>().SetIK(false);
			}
		}
	}

	/// <summary>
	/// Fires the Drop animation on the first tick, then after 3 seconds detaches the mug, keeps
	/// only its yaw so it lands upright, and turns on a solid, gravity-driven collider and
	/// rigidbody so it falls; ordering then reopens.
	/// </summary>
	void DropMug(){
		if(dropNow){
			if(dropCounter==0f){
				GetComponent<Animator>().SetTrigger("Drop");
			}
			dropCounter = dropCounter+ Time.deltaTime;
			if(dropCounter>3f){
				dropNow = false;
				currentMugInHand.transform.parent = null;
				Vector3 mugAngles = currentMugInHand.transform.eulerAngles;
				mugAngles.x = 0f;
				mugAngles.z = 0f;
				currentMugInHand.transform.eulerAngles = mugAngles;
				currentMugInHand.collider.enabled = true;
				currentMugInHand.collider.isTrigger = false;
				currentMugInHand.rigidbody.isKinematic  = false;
				currentMugInHand.rigidbody.useGravity=true;
				currentMugInHand = null;
				dropCounter = 0f;
				orderedNothing = true;

			}

		}


	}


	/// <summary>
	/// Turns on one random arm and one random armor piece; picking index 3 or 4 turns on both of
	/// them together.
	/// </summary>
	void RandomizeArmor(){
		int armIndex = Random.Range(0, arms.Length);
		arms[armIndex].SetActive(true);
		int armorIndex = Random.Range(0, armor.Length);
		armor[armorIndex].SetActive(true);
		if(armorIndex ==3 || armorIndex ==4){
			armor[3].SetActive(true);
			armor[4].SetActive(true);
		}

		int colorIndex = Random.Range(0, bodyColor.Length);
		meshObj.renderer.material = bodyColor[colorIndex];
	}

	void ExitShop(){
		if(isLeaving){
			// Destroyed once within one unit of the entrance chosen by ExitNow.
			if(Vector3.Distance(transform.position, entranceTransform.position)<1){
				Destroy(gameObject);
			}
		}
	}

	/// <summary>
	/// Picks a random entrance and makes it the destination, so Navigate walks the client there at
	/// normal speed.
	/// </summary>
	public void ExitNow(){
		isLeaving = true;
		GameObject gameMaster = GameObject.FindGameObjectWithTag("GameMaster");
		int length = gameMaster.GetComponent<ClientMaster>().entranceTransform.Length;
		entranceTransform = gameMaster.GetComponent<ClientMaster>().entranceTransform[Random.Range(0,length)];
		destinationSeat = entranceTransform.gameObject;
		GetComponent<IKCtrl>().SetIK(false);
		SetSpeed(normalSpeed);
	}

	/// <summary>
	/// Resetting the counter to zero makes Drink run its first-tick setup.
	/// </summary>
	public void StartDrinking(GameObject mugObj){
		GetComponent<IKCtrl>().SetIK(true);
		haveMug = true;
		currentMugInHand = mugObj;
		drinkCounter = 0f;
	}
	public void StartEating(GameObject pieObj){
		GetComponent<IKCtrl>().SetIK(true);
		havePie = true;
		currentPieInHand = pieObj;
		pieCounter = 0f;
	}

	void SetSpeed(float speedNow){
		GetComponent<NavMeshAgent>().speed = speedNow;

	}

	public void SetThought(string text){
		textMeshObj.GetComponent<FaceCamera>().SetTextThoughts(text);
	}
}
