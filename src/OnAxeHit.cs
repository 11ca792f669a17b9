/*
 * Reacts to axes striking this object. A hit must be tagged Axe and exceed 1 unit of relative
 * speed. It moves and plays a particle effect at the contact, freezes the axe in place, and plays
 * a sound. It counts hits with a message per count and plays the rotation tween, which OnFinish
 * reverses.
 */
using UnityEngine;

public class OnAxeHit : MonoBehaviour {
	public GameObject textMessage;
	int hitCounter;
	public GameObject particle;


	void OnCollisionEnter(Collision collision)
	{
		if(collision.gameObject.tag == "Axe")
		{
			if(collision.relativeVelocity.magnitude > 1f)
			{
				particle.transform.position = collision.contacts[0].point;
				particle.GetComponent<ParticleSystem>().Play();
				
				// Making the axe kinematic leaves it stuck where it struck.
				collision.gameObject.rigidbody.isKinematic = true;
				audio.Play();
				hitCounter ++;
				// Only counts 1 to 10 have messages; later hits still count and animate silently.
				if(hitCounter == 1)
				{
					textMessage.GetComponent<MessageText>().ShowMessage("Good First Shot! - 1");
				}
				if(hitCounter == 2)
				{
					textMessage.GetComponent<MessageText>().ShowMessage("That's two! - 2");
				}
				if(hitCounter == 3)
				{
					textMessage.GetComponent<MessageText>().ShowMessage("Keep it up - 3!");
				}
				if(hitCounter == 4)
				{
					textMessage.GetComponent<MessageText>().ShowMessage("Good going! - 4");
				}
				if(hitCounter == 5)
				{
					textMessage.GetComponent<MessageText>().ShowMessage("Amazing! - 5");
				}
				if(hitCounter == 6)
				{
					textMessage.GetComponent<MessageText>().ShowMessage("This is what I am talking about. - 6");
				}
				if(hitCounter == 7)
				{
					textMessage.GetComponent<MessageText>().ShowMessage("I am speechless. - 7");
				}
				if(hitCounter == 8)
				{
					textMessage.GetComponent<MessageText>().ShowMessage("Monster record! - 8");
				}
				if(hitCounter == 9)
				{
					textMessage.GetComponent<MessageText>().ShowMessage("Just one more. - 9!");
				}
				if(hitCounter == 10)
				{
					textMessage.GetComponent<MessageText>().ShowMessage("Perfect game!!! - 10");
				}
	
				GetComponent<TweenRotation>().PlayForward();
				
				
			}
		}
	}
	
	public void OnFinish()
	{
		GetComponent<TweenRotation>().PlayReverse();
	}
}
