/*
 * Plays feedback voices through this object's single AudioSource, so a new call replaces the
 * current clip. Most event methods pick a random clip from their array. PlayVoice adds a slight
 * pitch variation, starts the clip after a per-event delay and resets the idle timer. ToggleShop
 * also flips isOpen and fades the music. With playRandomVoice set, FixedUpdate plays a random idle
 * line after more than 7 seconds of silence.
 */
using UnityEngine;

public class GlobalCore : MonoBehaviour {
	
	
	public bool isOpen;
	
	
	
	
	
	public AudioClip reject;
	
	public AudioClip[] shopOpen;
	public AudioClip[] shopClose;
	public AudioClip[] purchase;
	
	public AudioClip[] hiring;
	public AudioClip[] firing;
	
	public AudioClip[] researching;
	public AudioClip[] researchingStop;
	
	public AudioClip[] moneyShort;
	
	
	//RANDOMIZE MOUSE CLICK
	public AudioClip[] randomVoice;
	public AudioClip spendingSound;
	
	public bool playRandomVoice;
	
	public MusicMaster musicMaster;
		
	private float lastVoiceCounter;
	/// <summary>
	/// Seconds of silence needed before an idle voice; every PlayVoice call restarts the count.
	/// </summary>
	private float maxVoiceCounter = 7f;
	
	public void ToggleShop()
	{
		if(isOpen)
		{
			isOpen = false;
			
			var clipNum = Random.Range(0, shopClose.Length);
			
			audio.clip = shopClose[clipNum];
			
			musicMaster.Fade(false);

            // Shop voices start after 1 second; hiring waits 0.6, firing 0.8, and spending and
            // reject sounds play at once.
            PlayVoice(1);
		}
		
		
		else if(!isOpen)
		{
			isOpen = true;
			
			var clipNum = Random.Range(0, shopOpen.Length);
			
			audio.clip = shopOpen[clipNum];
			
			musicMaster.Fade(true);

            PlayVoice(1);
        }
	}
	
	public void SpendGeneral()
	{
		audio.clip = spendingSound;

        PlayVoice(0);
    }

    public void BuyItemGeneral()
	{
		var clipNum = Random.Range(0, purchase.Length);
		
		audio.clip = purchase[clipNum];
		

        PlayVoice(1);
    }
	
	
	public void NotEnoughMoney()
	{
		var clipNum = Random.Range(0, moneyShort.Length);
		
		audio.clip = moneyShort[clipNum];
		

        PlayVoice(1);
    }	
	
	public void StartResearch()
	{
		var clipNum = Random.Range(0, researching.Length);
		
		audio.clip = researching[clipNum];
		

        PlayVoice(1);
    }
	
	public void StopResearch()
	{
		var clipNum = Random.Range(0, researchingStop.Length);
		
		audio.clip = researchingStop[clipNum];
		

        PlayVoice(1);
    }
	
	public void Hiring()
	{
		var clipNum = Random.Range(0, hiring.Length);
		
		audio.clip = hiring[clipNum];		

        PlayVoice(0.6f);
    }
	
	public void Firing()
	{
		var clipNum = Random.Range(0, firing.Length);
		
		audio.clip = firing[clipNum];		

        PlayVoice(0.8f);
    }
	
	public void Reject()
	{		
		audio.clip = reject;
		

        PlayVoice(0);
    }




    private void PlayVoice(float delay)
    {		
		// Pitch is drawn between 0.95 and 1, so repeated clips vary slightly.
		audio.pitch = Random.Range(0.95f, 1);				

        audio.PlayDelayed(delay);

        lastVoiceCounter = 0;
    }
	
	
	void FixedUpdate()
	{
		if(playRandomVoice)
		{
			if(!audio.isPlaying)
			{
				// The timer advances only while nothing is playing, so speech does not count
				// toward the 7 seconds.
				lastVoiceCounter += Time.fixedDeltaTime;
				
				if(lastVoiceCounter > maxVoiceCounter)
				{
					lastVoiceCounter = 0;				
				
					var clipNum = Random.Range(0, randomVoice.Length);
					
					audio.clip = randomVoice[clipNum];		

                    PlayVoice(0.1f);
                }
			}
		}
	}
}
