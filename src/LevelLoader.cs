/*
 * Survives scene loads and, once loadBool is set, waits just over two seconds before
 * asynchronously loading the scene picked by the first flag that is true.
 */
using UnityEngine;

public class LevelLoader : MonoBehaviour {
	
	public bool loadTestLevel;
	public bool loadLevelTutortial;
	public bool loadLevelOne;
	public bool loadLevelTwo;
	public bool loadAxeGame;
	public bool loadCountGame;
	
	private float loadCounter;
	
	public bool loadBool;
	
	public int currentMoney;
	
	void Awake()
	{
		DontDestroyOnLoad(this.gameObject);
	}
	
	// Update is called once per frame
	void FixedUpdate () {
		
		if(loadBool)
		{
			loadCounter += Time.deltaTime;
			
			if(loadCounter > 2)
			{
				// Each branch returns, so when several flags are set only the first in this order
				// loads.
				if(loadTestLevel)
				{
					Application.LoadLevelAsync("testScene");
					// Only this branch keeps the object alive and resets the counter, so another
					// load can be triggered later.
					loadBool = false;
					loadCounter = 0;
					return;
				}
				
				if(loadLevelOne)
				{
					Application.LoadLevelAsync("level01");
					loadBool = false;
					Destroy(this.gameObject);
					return;
				}
				
				if(loadLevelTwo)
				{
					Application.LoadLevelAsync("level02");
					loadBool = false;
					Destroy(this.gameObject);
					return;
				}
				
				if(loadAxeGame)
				{
					Application.LoadLevelAsync("miniGameAxe");
					loadBool = false;
					Destroy(this.gameObject);
					return;
				}
				
				if(loadCountGame)
				{
					Application.LoadLevelAsync("miniGameCount");
					loadBool = false;
					Destroy(this.gameObject);
					return;
				}
			}
		}
	}
}
