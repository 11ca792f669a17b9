using UnityEngine;

/// <summary>
/// Lets the player cycle graphics options before the game starts. Each change is written to
/// PlayerPrefs under the same keys SettingsController reads in game, and the "Options" key marks
/// that a full set has been saved.
/// </summary>
public class Launcher : MonoBehaviour 
{
	public Resolution[] resolutions;
	public GameObject panelHelp;
	
	private int ssao;
	private int ao;
	private int vignet;
	private int dof;
	private int ed;
	private int bloom;
	private int retro;
	private int vsync;
	private int shadow;
	private int aa;
	
	//UILabel for current resolution settings (Resolution label + LaunchOptions label)
	public UILabel resolutionLabel;
	public int resolutionNum;
	
	//UILabel for current texture quality (LaunchOptions label)
	public UILabel textureLabel;
	private int texture;
	
	//UILabel for current Anti-Aliasing (LaunchOptions label)
	public UILabel aaLabel;
	
	//UILabel for current Shadow settings (LaunchOptions label)
	public UILabel shadowLabel;
	
	//UILabel for current V-Sync settings (LaunchOptions label)
	public UILabel vsyncLabel;
	
	//Declare the size of your array to the number of options you want to change (ie/ SSAO, AO, Vignetting, DOF, Edge Detect, Bloom, Retro)
	public int[] options;
	public UILabel[] label;



	void Start()
	{
		//setting mouse-cursor visible anyway
		Screen.showCursor = true;
		resolutions = Screen.resolutions;
		StartRoutine();
		
	}
	
	public void ResetDefault()
	{
		SetDefault();
	}

	
	void StartRoutine() 
	{
		//Retrieves the array of possible screen resolutions
		resolutions = Screen.resolutions;
				
		//if launcher has been run before (ie/ have PlayerPrefs been saved)
		if(PlayerPrefs.HasKey("Options"))
		{	
			//show the current resolution
			resolutionNum = Mathf.Clamp(PlayerPrefs.GetInt("Resolution"), 0, resolutions.Length - 1);
			// The saved value is an index into this machine's Screen.resolutions list, not a width
			// or height.
			resolutionLabel.text = resolutions[resolutionNum].width + " X " + resolutions[resolutionNum].height;
			
			//show the current texture quality
			texture = PlayerPrefs.GetInt("Texture");
			if(texture == 0)
			{
				QualitySettings.anisotropicFiltering = AnisotropicFiltering.Disable;
				textureLabel.text = "DISABLED";
			}
			
			if(texture == 1)
			{
				QualitySettings.anisotropicFiltering = AnisotropicFiltering.Enable;
				textureLabel.text = "ENABLED";
			}
			
			if(texture == 2)
			{
				QualitySettings.anisotropicFiltering = AnisotropicFiltering.ForceEnable;
				textureLabel.text = "FORCED";
			}
			
			//show the current AA setting
			aa = PlayerPrefs.GetInt("AA");
			aaLabel.text = "MSAA " + aa + "X";
			
			// AA holds the MSAA sample count (0, 2, 4 or 8), with 1 as a marker for FXAA. For that
			// marker hardware MSAA is set to 0 instead.
			if(aa != 1)
			{
				QualitySettings.antiAliasing = aa;
			}
			
			if(aa == 1)
			{
				QualitySettings.antiAliasing = 0;
				aaLabel.text = "FXAA";
			}
			
			// This replaces the "MSAA 0X" text set above, so the order of these checks matters.
			if(aa == 0)
			{
				aaLabel.text = "OFF";
			}
			
			//show the current shadow setting
			shadow = PlayerPrefs.GetInt("Shadow");
			shadowLabel.text = "OFF";
			// Shadow stores the shadow distance itself. The cycler only produces 0 and 100, so any
			// value other than 100 shows OFF.
			if(shadow == 100)
			{
				shadowLabel.text = "ON";
			}
			QualitySettings.shadowDistance = shadow;
			
			//show the current vsync setting
			vsync = PlayerPrefs.GetInt("Vsync");
			vsyncLabel.text = "OFF";
			// Vsync stores vSyncCount directly: 0 off, 1 every vertical blank, 2 every second one.
			if(vsync == 1)
			{
				vsyncLabel.text = "1st FRAME";
			}
			if(vsync == 2)
			{
				vsyncLabel.text = "2ND FRAME";
			}
			QualitySettings.vSyncCount = vsync;
			
			//set up the options based on the current saved PlayerPrefs
			options[0] = PlayerPrefs.GetInt("Ssao");
			options[1] = PlayerPrefs.GetInt("Ao");
			options[2] = PlayerPrefs.GetInt("Vignet");
			options[3] = PlayerPrefs.GetInt("Dof");
			options[4] = PlayerPrefs.GetInt("Ed");
			options[5] = PlayerPrefs.GetInt("Bloom");
			options[6] = PlayerPrefs.GetInt("Retro");
			
			//set up the appropriate label text (ie/ OFF or ON)
			
		for(int i = 0; i < options.Length; i++)
		{	
			label[i].text = "OFF";
			
				if(options[i] == 1)
				{
					label[i].text = "ON";
				}
			}
		}
		
		// On a first run there is no "Options" key, so defaults are written and shown.
		if(!PlayerPrefs.HasKey("Options"))
		{
			SetDefault();
		}
		
	}

	/// <summary>
	/// DeleteAll wipes every PlayerPrefs key, not only the launcher's. The marker and defaults are
	/// then written: resolution index 0, forced anisotropic, MSAA 4X, shadow distance 100, vsync
	/// off, every effect on except Retro.
	/// </summary>
	void SetDefault()
	{
		//delete any existing PlayerPrefs
		PlayerPrefs.DeleteAll();
		PlayerPrefs.SetInt("Options",1);
		
		//set Resolution 
		PlayerPrefs.SetInt("Resolution",0);
		resolutionNum = 0;
		resolutionLabel.text = resolutions[resolutionNum].width + " X " + resolutions[resolutionNum].height;
		
		//set Texture quality 
		PlayerPrefs.SetInt("Texture",2);
		texture = 2;
		QualitySettings.anisotropicFiltering = AnisotropicFiltering.ForceEnable;
		textureLabel.text = "FORCED";
		
		//set Anti-Aliasing
		PlayerPrefs.SetInt("AA",4);
		aa = 4;
		if(aa != 1)
		{
			QualitySettings.antiAliasing = aa;
			aaLabel.text = "MSAA " + aa + "X";
		}
		if(aa == 1)
		{
			QualitySettings.antiAliasing = 0;
			aaLabel.text = "FXAA";
		}
		
		//set shadow settings
		PlayerPrefs.SetInt("Shadow",100);
		shadow = 100;
		QualitySettings.shadowDistance = shadow;
		shadowLabel.text = "ON";
		
		//set VSync settings
		PlayerPrefs.SetInt("Vsync",0);
		vsync = 0;
		QualitySettings.vSyncCount = vsync;
		vsyncLabel.text = "OFF";
				
		//set all post-processing effects to ON, except Retro
		PlayerPrefs.SetInt("Ssao",1);
		PlayerPrefs.SetInt("Ao",1);
		PlayerPrefs.SetInt("Vignet",1);
		PlayerPrefs.SetInt("Dof",1);
		PlayerPrefs.SetInt("Ed",1);
		PlayerPrefs.SetInt("Bloom",1);
		PlayerPrefs.SetInt("Retro",0);
		
		//set up the options based on the newly set PlayerPrefs
		options[0] = 1;
		options[1] = 1;
		options[2] = 1;
		options[3] = 1;
		options[4] = 1;
		options[5] = 1;
		options[6] = 0;
			
		//set up the appropriate label text (ie/ OFF or ON)
		for(int i = 0; i < label.Length; i++)
		{	
			label[i].text = "OFF";
			
				if(options[i] == 1)
				{
					label[i].text = "ON";
				}
				
		}
		
		//save all of the PlayerPrefs changes and ta-dah!
		PlayerPrefs.Save();
	}

	
	/// <summary>
	/// Flushes the prefs, applies AA (1 means FXAA, so MSAA 0), slides the help panel, and starts
	/// loading "Logo" in full screen at the chosen resolution.
	/// </summary>
	public void LaunchNow()
	{
		PlayerPrefs.Save();
		
		if(aa != 1)
		{
			QualitySettings.antiAliasing = aa;
		}
		if(aa == 1)
		{
			QualitySettings.antiAliasing = 0;
		}
		
		panelHelp.GetComponent<TweenPosition>().PlayForward();
		
		Application.LoadLevelAsync("Logo");
		// The third argument requests full screen.
		Screen.SetResolution(resolutions[resolutionNum].width, resolutions[resolutionNum].height, true);
	}
	
	/// <summary>
	/// Wraps from the last resolution back to index 0. The pref is only flushed to disk by
	/// PlayerPrefs.Save in LaunchNow or SetDefault.
	/// </summary>
	public void ChangeResolutionSetting()
	{
		//cycle up the resolution index
		resolutionNum++;
		
		//if it is above the range of its' array, set it back to zero
		if(resolutionNum == resolutions.Length)
		{
			resolutionNum = 0;
		}
		
		//save the new index as the resolution
		PlayerPrefs.SetInt("Resolution", resolutionNum);
		
		//show the new label in the UI as "width X height" 
		resolutionLabel.text = resolutions[resolutionNum].width + " X " + resolutions[resolutionNum].height;
		
		
	}
	
	/// <summary>
	/// Cycles FORCED → ENABLED → DISABLED → FORCED. The next step follows the live QualitySettings
	/// value, not the texture field.
	/// </summary>
	public void ChangeTextureSetting()
	{
		//change the anisotropic setting based on its' current state for texture quality
		switch(QualitySettings.anisotropicFiltering)
		{
							
			case AnisotropicFiltering.ForceEnable: //set it to ENABLED
				QualitySettings.anisotropicFiltering = AnisotropicFiltering.Enable;
				textureLabel.text = "ENABLED";
				texture = 1;
				PlayerPrefs.SetInt("Texture",1);
				break;
							
			case AnisotropicFiltering.Enable: //set it to DISABLED
				QualitySettings.anisotropicFiltering = AnisotropicFiltering.Disable;
				textureLabel.text = "DISABLED";
				texture = 0;
				PlayerPrefs.SetInt("Texture",0);
				break;
							
			case AnisotropicFiltering.Disable: //set it to FORCED
				QualitySettings.anisotropicFiltering = AnisotropicFiltering.ForceEnable;
				textureLabel.text = "FORCED";
				texture = 2;
				PlayerPrefs.SetInt("Texture",2);
				break;
		}
	}
		
		/// <summary>
		/// Cycles 8 → 4 → 2 → FXAA (1) → OFF (0) → 8. Only the field, label and pref change here;
		/// QualitySettings is applied in LaunchNow. A stored value outside 0, 1, 2, 4, 8 matches no
		/// case, so the button does nothing.
		/// </summary>
		public void ChangeAASetting()
		{
		//change the anti-aliasing setting based on its' current state
		switch(aa)
		{
							
			case 8: //set it to 4X
				aa = 4;
				aaLabel.text = "MSAA " + aa + "X";
				PlayerPrefs.SetInt("AA",4);
				break;
							
			case 4: //set it to 2X
				aa = 2;
				aaLabel.text = "MSAA " + aa + "X";
				PlayerPrefs.SetInt("AA",2);
				break;
							
			case 2: //set it to FXAA
				aaLabel.text = "FXAA";
				aa = 1;
				PlayerPrefs.SetInt("AA",1);
				break;
							
			case 1: //set it to DISABLED
				aaLabel.text = "OFF";
				PlayerPrefs.SetInt("AA",0);
				aa = 0;
				break;
							
			case 0: //set it to 8X
				aa = 8;
				aaLabel.text = "MSAA " + aa + "X";
				PlayerPrefs.SetInt("AA",8);
				break;
		}
	}
	
	/// <summary>
	/// Toggles the distance between 0 and 100: 0 + 100 = 100, and 100 + 100 = 200, which wraps to
	/// 0.
	/// </summary>
	public void ChangeShadowSetting()
	{
		//increase shadow distance by 100
		shadow += 100;
		
		
		if(shadow == 200)
		{
			shadow = 0;
		}
		
		QualitySettings.shadowDistance = shadow;
		
		if(shadow == 0)
		{
			PlayerPrefs.SetInt("Shadow",0);
			shadowLabel.text = "OFF";
		}
		
		if(shadow == 100)
		{
			PlayerPrefs.SetInt("Shadow",100);
			shadowLabel.text = "ON";
		}
	}
	
	/// <summary>
	/// Cycles 0 → 1 → 2 → 0.
	/// </summary>
	public void ChangeVSyncSetting()
	{
		//increase vsync count by 1
		vsync++;
		
		
		if(vsync == 3)
		{
			vsync = 0;
		}
		
		QualitySettings.vSyncCount = vsync;
		
		if(vsync == 0)
		{
			PlayerPrefs.SetInt("Vsync",vsync);
			vsyncLabel.text = "OFF";
		}
		
		if(vsync == 1)
		{
			PlayerPrefs.SetInt("Vsync",vsync);
			vsyncLabel.text = "1st FRAME";
		}
		
		if(vsync == 2)
		{
			PlayerPrefs.SetInt("Vsync",vsync);
			vsyncLabel.text = "2ND FRAME";
		}
	}
	
	
	/// <summary>
	/// Button handlers. Each index must match the key order in ToggleOptions and in options.
	/// </summary>
	public void SSAO()
	{
		ToggleOptions(0);
	}
	
	public void AO()
	{
		ToggleOptions(1);
	}
	
	public void VIGNETTING()
	{
		ToggleOptions(2);
	}
	
	public void DOF()
	{
		ToggleOptions(3);
	}
	
	public void ED()
	{
		ToggleOptions(4);
	}
	
	public void Bloom()
	{
		ToggleOptions(5);
	}
	
	
	public void Retro()
	{
		ToggleOptions(6);
	}
	
	/// <summary>
	/// Flips options[num] between 1 and 0 and writes the matching key. A value other than 0 or 1 is
	/// left as it is, and num must be 0 to 6.
	/// </summary>
	void ToggleOptions(int num)
	{
		if (options[num] == 1) 
			{
				//set the bool to "off"
				options[num] = 0;
				
				//set the correct label to "OFF"
				label[num].text = "OFF";
				
				if(num == 0)
				{
					PlayerPrefs.SetInt("Ssao",0);
				}
				
				if(num == 1)
				{
					PlayerPrefs.SetInt("Ao",0);
				}
				
				if(num == 2)
				{
					PlayerPrefs.SetInt("Vignet",0);
				}
				
				if(num == 3)
				{
					PlayerPrefs.SetInt("Dof",0);
				}
				
				if(num == 4)
				{
					PlayerPrefs.SetInt("Ed",0);
				}
				
				if(num == 5)
				{
					PlayerPrefs.SetInt("Bloom",0);
				}
				
				if(num == 6)
				{
					PlayerPrefs.SetInt("Retro",0);
				}
			}
		
		else if (options[num] == 0) 
			{
				//set the bool to "ON"
				options[num] = 1;
				label[num].text = "ON";
				
				if(num == 0)
				{
					PlayerPrefs.SetInt("Ssao",1);
				}
				
				if(num == 1)
				{
					PlayerPrefs.SetInt("Ao",1);
				}
				
				if(num == 2)
				{
					PlayerPrefs.SetInt("Vignet",1);
				}
				
				if(num == 3)
				{
					PlayerPrefs.SetInt("Dof",1);
				}
				
				if(num == 4)
				{
					PlayerPrefs.SetInt("Ed",1);
				}
				
				if(num == 5)
				{
					PlayerPrefs.SetInt("Bloom",1);
				}
				
				if(num == 6)
				{
					PlayerPrefs.SetInt("Retro",1);
				}
			}
	}
	
	
}
