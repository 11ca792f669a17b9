/*
 * Plays background music in two modes: while opened, random clips from open with a 1 s gap between
 * tracks, and otherwise the closed clip. Fade sets the next mode and starts a fade-out that lowers
 * volume by 0.1 per second. At zero it stops playback and lets the new mode start.
 */
using UnityEngine;

public class MusicMaster : MonoBehaviour {
	
	int trackIndex;
	
	float nextTrackCounter;
	float trackCounter = 1f;
	public AudioClip closed;
	public AudioClip[] open;
	public bool opened;
	public bool fadeOut;
	
	void FixedUpdate () {
		
		if (opened && !fadeOut) {
			if (!audio.isPlaying) {
				
				nextTrackCounter += Time.deltaTime;
				
				if (nextTrackCounter >= trackCounter) {
				
					nextTrackCounter = 0f;
				
					trackIndex = Random.Range(0, open.Length);
					audio.clip = open[trackIndex];
					audio.Play();
					// trackIndex is reassigned at random before each play, so this wrap has no effect
					// on which track plays next.
					trackIndex = trackIndex + 1;
				
					if (trackIndex == open.Length) {
						trackIndex = 0;
					}
					
				}
				
			}
			
			if (audio.isPlaying) {
				// Volume rises 0.1 per second while playing, so after a full fade the next track
				// takes about 10 s to go from 0 to 1.
				audio.volume = audio.volume + Time.deltaTime * 0.1f ;
			}
			
		}
		
		if (!opened && !fadeOut ) {
			if (!audio.isPlaying) {
				
				nextTrackCounter += Time.deltaTime;
				
				if (nextTrackCounter >= trackCounter) {
					nextTrackCounter = 0f;
					audio.clip = closed;
					audio.Play();
				}
				
			}
			
			if (audio.isPlaying) {
				audio.volume = audio.volume + Time.deltaTime * 0.1f ;
			}
			
		}
		
		if (fadeOut) {
			
			audio.volume = audio.volume - Time.deltaTime * 0.1f;
			
			if (audio.volume <= 0f) {
				audio.Stop();
				fadeOut = false;
			}
			
		}
		
	}
	
	public void Fade (bool door) {
		
		fadeOut = true;
		
		opened = door;
		
	}
	
}
