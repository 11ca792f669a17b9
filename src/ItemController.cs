/*
 * Lets the player pick up an item by clicking it while the shop is closed, no panel is open and
 * PurchaseCentral holds nothing else. The item becomes PurchaseCentral.currentInstantiated, loses
 * its collider and physics, and shows its help text. FixedUpdate returns items that fall out of
 * the level, and collisions can play an impact sound.
 */
using UnityEngine;

public class ItemController : MonoBehaviour {
	
	public Transform offSet;
	public PurchaseCentral purchaseCentral;
	
	public AudioClip audioPickUpSound;
	
	public GameObject textHelp;
	
	
	
	
	public bool isRigidbodySound;
	public float minimumMag;
	
	public AudioClip[] sounds;
	
	void OnMouseDown()
	{		
		if(!GameObject.FindGameObjectWithTag("GameMaster").GetComponent<GlobalCore>().isOpen)
		{
			if(purchaseCentral == null)
			{
				purchaseCentral = GameObject.FindGameObjectWithTag("GameMaster").GetComponent<PurchaseCentral>();
			}			
			
			if(purchaseCentral.currentInstantiated == null && !purchaseCentral.gameObject.GetComponent<PanelChecker>().research && 
			!purchaseCentral.gameObject.GetComponent<PanelChecker>().employment && !purchaseCentral.gameObject.GetComponent<PanelChecker>().purchase)
			{
				audio.PlayOneShot(audioPickUpSound);
				
				purchaseCentral.currentInstantiated = this.gameObject;
				purchaseCentral.counter = 1;
				
				// Only the yaw is kept, so the carried item stands upright.
				var angles = transform.eulerAngles;
				
				angles.x = 0;
				angles.z = 0;
				
				transform.eulerAngles = angles;
				
				// Disabling the collider and making the body kinematic stops physics from moving
				// or blocking the item while it is held.
				collider.enabled = false;
				rigidbody.isKinematic = true;
				
				if(tag == "Chair")
				{
					GetComponent<ChairController>().ready = false;
				}
				
				if(textHelp != null)
				{
					textHelp.SetActive(true);
				}
			}
		}
	}
	
	void FixedUpdate()
	{
		// Items that fall below -10 are sent back to the spawn transform, at rest.
		if(transform.position.y < -10)
		{
			// Fetched lazily here too, since an item may fall before it is ever clicked.
			if(purchaseCentral == null)
			{
				purchaseCentral = GameObject.FindGameObjectWithTag("GameMaster").GetComponent<PurchaseCentral>();
			}
			
			transform.position = purchaseCentral.initialTransform.position;
			
			transform.rotation = purchaseCentral.initialTransform.rotation;
			
			rigidbody.velocity = Vector3.zero;
		}
	}
	
	void OnCollisionEnter(Collision Other)
	{
		if(isRigidbodySound)
		{
			// Only impacts faster than minimumMag make a sound; the clip is picked at random from
			// sounds.
			if(Other.relativeVelocity.magnitude > minimumMag)
			{
				audio.clip = sounds[Random.Range(0, sounds.Length)];			
				audio.Play();
			}
		}
	}
}
