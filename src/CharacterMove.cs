/*
 * Drives the axe-throwing round. Holding Fire1 tilts the current axe and charges power, and
 * releasing it throws the axe. axeInHand indexes axeObj and advances with each throw. When the
 * axesRemaining count reaches zero, the cursor is unlocked and a button fades in after two
 * seconds.
 */
using UnityEngine;

public class CharacterMove : MonoBehaviour {
	CharacterController controller;
	public GameObject showButton;
	float showButtonCounter;
	int axeInHand;
	public Transform[] axeObj;
	public GameObject cam;
	float moveSpeed = 4f;
	float mouseSpeed = 60f;
	float chargeCounter;
	bool buttonBool = true;
	int axesRemaining = 10;
	public UILabel axeLabel;
	public UIProgressBar axePower;

	void Start ()
	{
		controller = GetComponent<CharacterController>();
		Screen.lockCursor = true;
	}

	void Update()
	{
		// Once every axe in axeObj is thrown, only the end-of-round check below runs.
		if(axeInHand < axeObj.Length)
		{
			if(Input.GetButton("Fire1"))
			{
				axeObj[axeInHand].Rotate(Vector3.right * Time.deltaTime * 30);
				chargeCounter += Time.deltaTime;
				axePower.GetComponent<TweenAlpha>().PlayForward();
				// The bar fills over two seconds of holding: 1 s gives 0.5. Charge keeps growing
				// past that.
				axePower.value = chargeCounter/2;
			}

			// Releases shorter than 0.2 s don't throw, and the small charge carries into the next
			// hold.
			if(!Input.GetButton("Fire1") && chargeCounter > 0.2)
			{
				axePower.GetComponent<TweenAlpha>().PlayReverse();

				axeObj[axeInHand].parent = null;
				axeObj[axeInHand].rigidbody.isKinematic = false;
				axeObj[axeInHand].collider.isTrigger = false;
				// The impulse grows with hold time: a 1.5 s hold gives 150 along the axe's local
				// up.
				axeObj[axeInHand].rigidbody.AddRelativeForce(Vector3.up * chargeCounter * 100f, ForceMode.Impulse);
				axeObj[axeInHand].rigidbody.AddRelativeTorque(Vector3.left * 8000);
				chargeCounter = 0;
				axeInHand ++;
				axesRemaining --;
				if(axesRemaining == 0)
				{
					// buttonBool false marks the round as ended, which arms the delayed button
					// below.
					buttonBool = false;
				}
				axeLabel.text = axesRemaining + " Axes Left";

				if(axeInHand < axeObj.Length)
				{
					axeObj[axeInHand].GetComponent<TweenPosition>().PlayForward();
				}
				return;
			}
		}

		// After the button shows, buttonBool returns to true, so this block stops running.
		if(axesRemaining == 0 && buttonBool == false)
		{
			showButtonCounter += Time.deltaTime;
			if(showButtonCounter > 2)
			{
				showButton.GetComponent<TweenAlpha>().PlayForward();
				Screen.lockCursor = false;
				buttonBool = true;
			}
		}
	}


}
