using UnityEngine;

public class PlayLogo : MonoBehaviour {
		
	public MovieTexture logoMovie;
	
	bool loading = true;
	// Use this for initialization
	void Start () {
		logoMovie.Play();
		// Plays the AudioSource on this object alongside the movie.
		audio.Play();
	}
	
	// Update is called once per frame
	void Update () {
	
		// isPlaying stays false on every later frame, so the flag keeps MainMenu from being
		// requested more than once.
		if(!logoMovie.isPlaying && loading == true)
		{
			Application.LoadLevelAsync("MainMenu");
			loading = false;
		}
	}
}
