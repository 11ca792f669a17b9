/*
 * Plays a swing clip while the rigidbody moves faster than 3 units per second, and a wood clip on
 * any collision with relative speed above 0.5.
 */
using UnityEngine;

public class AxeController : MonoBehaviour {

	public AudioClip swingSound;
	public AudioClip woodSound;
	void FixedUpdate () 
	{
		if(rigidbody.velocity.magnitude > 3 && audio.isPlaying == false)
		{
			audio.clip = swingSound;
			// The isPlaying check stops a restart every physics step during a fast swing.
			audio.PlayDelayed(0.1f);
		}
	}

	void OnCollisionEnter(Collision other)
	{
		if(other.relativeVelocity.magnitude >0.5)
		{
			audio.clip = woodSound;

			// The wood clip is assigned even while the swing clip plays, so the hit sound is
			// skipped in that case.
			if(audio.isPlaying == false)
				audio.Play();
		}
	}
}
