/*
 * Runs the in-game options panel. Holding Tab shows it with a sound and ducks the music, releasing
 * Tab hides it, and F9 toggles an FPS readout. The panel's buttons call the Change methods and the
 * post-processing toggles. Each applies its setting to Screen, QualitySettings or an effect
 * component and rewrites the matching label. UpdateSettingsPanel rereads the current values into
 * the labels whenever the panel opens.
 */
using UnityEngine;

 
public class GameSettings : MonoBehaviour
{	
	

	
	
	/// <summary>
	/// Gates both Tab handlers; while false, the panel can neither be opened nor closed by key.
	/// </summary>
	public bool canOption;
	
	public TweenAlpha tabPanel;
	
	public AudioClip tabSound;
	public AudioClip tabExitSound;
	
	
	
	public AudioSource _music;
	
	public Resolution[] resolutions;	
	
	
	//Misc
	public UILabel stateLabel;
	
	
	//FPS
	private bool showFPS;	
	/// <summary>
	/// Running sums for the FPS average: accum adds one instantaneous rate per frame, frames counts
	/// them, and timeleft is the time until the next label update.
	/// </summary>
	private float accum = 0; 
	private int frames = 0; 
	private float timeleft;
	
	public float updateInterval = 0.5F;
	
	public UILabel fpsLabel;
	
	
	
	
	//Resolution Setting
	public UILabel resolutionLabel;
	public int resolutionNum = 0;
	
	
	//Texture Quality Settings
	public UILabel textureLabel;
	
	
	//AntiAliasing	
	private int aa;
	public UILabel aaLabel;	
	public AntialiasingAsPostEffect postAA;
	
	//Shadow
	private int shadow;	
	public UILabel shadowLabel;
	
	//VSync
	private int vsync;	
	public UILabel vsyncLabel;
	
	
	
	//Post Processing Settings
	public bool[] options;
	public UILabel[] label;
	
	public SSAOEffect ssao;
	public AmbientObscurance ao;
	public Vignetting vignetting;
	public DepthOfFieldScatter dof;
	public EdgeDetectEffectNormals ed;
	public BloomAndLensFlares bloom;
	public SimplePixelizer retro;



	
	void Start () 
	{
		resolutions = Screen.resolutions;		
	}

	
	
	void Update () 
	{		
		if(Input.GetKeyDown(KeyCode.Tab) && canOption)
		{
			UpdateSettingsPanel();
			tabPanel.PlayForward();		
			audio.clip = tabSound;
			audio.Play();

			_music.volume = 0.02f;
			// Each Tab branch returns, so the F9 check and the FPS update are skipped on that
			// frame.
			return;
		}
		
		//Off
		else if(Input.GetKeyUp(KeyCode.Tab) && canOption)
		{
			tabPanel.PlayReverse();		
			audio.clip = tabExitSound;
			audio.Play();

			_music.volume = 0.15f;
			return;
		}
		
		
		
		//FPS
		if(Input.GetKeyDown(KeyCode.F9))
		{
			if(showFPS)
			{
				showFPS = false;
				fpsLabel.gameObject.GetComponent<TweenAlpha>().PlayReverse();
				return;
			}
			
			else if(!showFPS)
			{
				showFPS = true;
				fpsLabel.gameObject.GetComponent<TweenAlpha>().PlayForward();
				return;
			}
		}
		
		DisplayFPS();
		
	}
	
	
	
	void DisplayFPS()
	{
		if(showFPS)
		{
			timeleft -= Time.deltaTime; 
			// Time scale over deltaTime is the frame rate in game time. At 0.02 seconds per frame
			// and time scale 1, each frame adds 50, so 25 frames over 0.5 seconds average to 50
			// FPS, shown green.
			accum += Time.timeScale/Time.deltaTime;
			++frames; 
			
			// timeleft starts at 0, so the first shown frame prints a one-frame reading before
			// half-second averaging begins.
			if( timeleft <= 0.0 )
			{ 
			    float fps = accum/frames;
				
				
				// The bracketed hex codes are NGUI colour tags: red below 10 FPS, magenta below
				// 30, green otherwise.
				if(fps < 10)
				{
					fpsLabel.text = "[ff0000]" + fps.ToString("F2") + " FPS";
				}
				
				else if(fps < 30)
				{
					fpsLabel.text = "[ff00ff]" + fps.ToString("F2") + " FPS";
				}
				
				else 
				{
				    fpsLabel.text = "[00ff00]" + fps.ToString("F2") + " FPS";
				}
				
			
				
			    timeleft = updateInterval; 
			    accum = 0.0F; 
			    frames = 0; 
			} 
		} 
	}
	
	
	
	//SETTINGS METHOD FOR BUTTONS
	
	
	
	public void ChangeResolutionSetting()
	{
		resolutionNum ++;
		
		// Wraps to the first entry: with three resolutions, index 2 steps to 3 and becomes 0. The
		// chosen size is applied full screen.
		if(resolutionNum == resolutions.Length)
		{
			resolutionNum = 0;
		}
		
		Screen.SetResolution(resolutions[resolutionNum].width, resolutions[resolutionNum].height, true);
		
		resolutionLabel.text = "" + resolutions[resolutionNum].width + " X " + resolutions[resolutionNum].height;
	}
	
	
	public void ChangeTextureSetting()
	{
		// Cycles forced, enabled, disabled and back to forced, each label naming the mode just
		// set.
		switch(QualitySettings.anisotropicFiltering)
		{
			case AnisotropicFiltering.ForceEnable:
			QualitySettings.anisotropicFiltering = AnisotropicFiltering.Enable;
			textureLabel.text = "ENABLED";
			break;
			
			
			case AnisotropicFiltering.Enable:
			QualitySettings.anisotropicFiltering = AnisotropicFiltering.Disable;
			textureLabel.text = "DISABLED";
			break;
			
			
			case AnisotropicFiltering.Disable:
			QualitySettings.anisotropicFiltering = AnisotropicFiltering.ForceEnable;
			textureLabel.text = "FORCED";
			break;
		}
	}
	
	
	
	public void ChangeAASetting()
	{
		// aa holds a mode, not always a sample count: 8, 4 and 2 are MSAA, 1 means MSAA off with
		// postAA on, and 0 means both off. It starts at 0, so presses run 8x, 4x, 2x, FXAA, off.
		switch(aa)
		{
			case 8:
			//msaa 4x
			postAA.enabled = false;
			QualitySettings.antiAliasing = 4;
			aaLabel.text = "MSAA " + QualitySettings.antiAliasing + "X";
			aa = 4;
			break;
			
			
			case 4:
			//msaa 2x
			postAA.enabled = false;
			QualitySettings.antiAliasing = 2;
			aaLabel.text = "MSAA " + QualitySettings.antiAliasing + "X";
			aa = 2;
			break;
			
			case 2: 
			//fxaa
			QualitySettings.antiAliasing = 0;
			postAA.enabled = true;			
			aaLabel.text = "CONSOLE FXAA" ;
			aa = 1;
			break;
			
			case 1: 
			//off
			postAA.enabled = false;
			QualitySettings.antiAliasing = 0;
			aaLabel.text = "OFF";
			aa = 0;
			break;
			
			
			
			case 0:
			aa = 8;
			postAA.enabled = false;
			QualitySettings.antiAliasing = 8;
			aaLabel.text = "MSAA " + QualitySettings.antiAliasing + "X";
			break;
		}
	}
	
	
	public void ChangeShadowSetting()
	{
		// Shadow distance alternates between 0 (OFF) and 100 (ON): adding 100 to 100 gives 200,
		// which wraps to 0.
		shadow += 100;
		
		if(shadow == 200)
		{
			shadow = 0;
		}
		
		QualitySettings.shadowDistance = shadow;
		
		if(shadow == 0)
		{
			shadowLabel.text = "OFF";
		}
		
		else if(shadow == 100)
		{
			shadowLabel.text = "ON";
		}
	}
	
	public void ChangeVSyncSetting()
	{
		vsync ++;
		
		// vSyncCount cycles 0, 1, 2; UpdateSettingsPanel copies the current QualitySettings value
		// into vsync, so the cycle continues from the real setting.
		if(vsync == 3)
		{
			vsync = 0;
		}
		
		QualitySettings.vSyncCount = vsync;
		
		if(vsync == 0)
		{
			vsyncLabel.text = "OFF";
		}
		
		else if(vsync == 1)
		{
			vsyncLabel.text = "EVERY FRAME";
		}
		
		else if(vsync == 2)
		{
			vsyncLabel.text = "EVERY SECOND FRAME";
		}	
	}
	
	
	
	
	
	//SETTINGS FOR POST PROCESSING
	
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
	/// options and label are parallel arrays indexed by button number: 0 to 6 cover SSAO, AO,
	/// vignetting, depth of field, edge detection, bloom and retro. The flag, its label and the
	/// component are switched together.
	/// </summary>
	private void ToggleOptions(int num)
	{
		if(options[num] == true)
		{
			options[num] = false;
			label[num].text = "OFF";
			
			
			if(num == 0)
			{
				ssao.enabled = false;	
			}
			
			if(num == 1)
			{
				ao.enabled = false;
			}
			
			if(num == 2)
			{
				vignetting.enabled = false;
			}
			
			if(num == 3)
			{
				dof.enabled = false;	
			}
			
			if(num == 4)
			{
				ed.enabled = false;	
			}
			
			if(num == 5)
			{
				bloom.enabled = false;	
			}
			
			if(num == 6)
			{
				retro.enabled = false;	
			}
			
		}
		
		else if(options[num] == false)
		{
			options[num] = true;
			label[num].text = "ON";
			
			
			if(num == 0)
			{
				ssao.enabled = true;
			}
			
			
			if(num == 1)
			{
				ao.enabled = true;
			}
			
			if(num == 2)
			{
				vignetting.enabled = true;
			}
			
			if(num == 3)
			{
				dof.enabled = true;
			}
			
			if(num == 4)
			{
				ed.enabled = true;
			}
			
			if(num == 5)
			{
				bloom.enabled = true;
			}
			
			if(num == 6)
			{
				retro.enabled = true;
			}
		}
	}
	
	
	
	
	
	
	
	//MISC METHOD
	private void UpdateSettingsPanel()
	{
		resolutionLabel.text = "" + resolutions[resolutionNum].width + " X " + resolutions[resolutionNum].height;
		
		switch(QualitySettings.anisotropicFiltering)
		{
			case AnisotropicFiltering.ForceEnable:		
			
			textureLabel.text = "FORCED";
			break;
			
			
			case AnisotropicFiltering.Enable:
						
			textureLabel.text = "ENABLED";
			break;
			
			
			case AnisotropicFiltering.Disable:
			
			textureLabel.text = "DISABLED";
			break;
		}
		
		// Only the label is refreshed; the MSAA cases print QualitySettings.antiAliasing, showing
		// the value Unity actually holds.
		switch(aa)
		{
			case 8:			
			aaLabel.text = "MSAA " + QualitySettings.antiAliasing + "X";
			break;
						
			
			case 4:			
			aaLabel.text = "MSAA " + QualitySettings.antiAliasing + "X";
			break;
			
			case 1: 
			aaLabel.text = "CONSOLE FXAA" ;
			break;
			
			case 0: 
			aaLabel.text = "OFF";
			break;
			
			
			
			case 2:
			aaLabel.text = "MSAA " + QualitySettings.antiAliasing + "X";
			break;
		}
		
		
		//VSync
		vsync = QualitySettings.vSyncCount;
		
		if(vsync == 0)
		{
			vsyncLabel.text = "OFF";
		}
		
		else if(vsync == 1)
		{
			vsyncLabel.text = "EVERY FRAME";
		}
		
		else if(vsync == 2)
		{
			vsyncLabel.text = "EVERY SECOND FRAME";
		}	
		
		
		for(int i = 0; i < options.Length; i ++)
		{
			if(options[i])
			{
				label[i].text = "ON";
			}
			
			if(!options[i])
			{
				label[i].text = "OFF";
			}
		}
	}
}
