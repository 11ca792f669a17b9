using UnityEngine;

/// <summary>
/// In-game side of the launcher. It applies the saved quality settings and enables or disables each
/// image effect. Without the "Options" key nothing is touched, so everything keeps its scene state.
/// </summary>
public class SettingsController : MonoBehaviour 
{
	
	private int texture;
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
	
	//Declare the size of your array to the number of options you want to change (ie/ SSAO, AO, Vignetting, DOF, Edge Detect, Bloom, Retro)
	public int[] options;
	public SSAOEffect ssaoS;
	public AmbientObscurance aoS;
	public Vignetting vignettingS;
	public DepthOfFieldScatter dofS;
	public EdgeDetectEffectNormals edS;
	public BloomAndLensFlares bloomS;
	public SimplePixelizer retroS;
	
	void Start()
	{
		StartRoutine();
	}
	
	
	void StartRoutine() 
	{	
		//if launcher has been run before (ie/ have PlayerPrefs been saved)
		if(PlayerPrefs.HasKey("Options"))
		{				
			//apply the current texture quality
			texture = PlayerPrefs.GetInt("Texture");
			
			if(texture == 0)
			{
				QualitySettings.anisotropicFiltering = AnisotropicFiltering.Disable;
			}
			if(texture == 1)
			{
				QualitySettings.anisotropicFiltering = AnisotropicFiltering.Enable;
			}
			if(texture == 2)
			{
				QualitySettings.anisotropicFiltering = AnisotropicFiltering.ForceEnable;
			}
			
			//apply the current AA setting
			aa = PlayerPrefs.GetInt("AA");
			// 1 is the launcher's FXAA marker, so hardware MSAA is set to 0.
			if(aa != 1)
			{
				QualitySettings.antiAliasing = aa;
			}
			if(aa == 1)
			{
				QualitySettings.antiAliasing = 0;
			}
			
			//apply the current shadow setting
			shadow = PlayerPrefs.GetInt("Shadow");
			QualitySettings.shadowDistance = shadow;
			
			//apply the current vsync setting
			vsync = PlayerPrefs.GetInt("Vsync");
			QualitySettings.vSyncCount = vsync;
			
			//set up the options based on the current saved PlayerPrefs
			options[0] = PlayerPrefs.GetInt("Ssao");
			options[1] = PlayerPrefs.GetInt("Ao");
			options[2] = PlayerPrefs.GetInt("Vignet");
			options[3] = PlayerPrefs.GetInt("Dof");
			options[4] = PlayerPrefs.GetInt("Ed");
			options[5] = PlayerPrefs.GetInt("Bloom");
			options[6] = PlayerPrefs.GetInt("Retro");
			
			// A stored value other than 0 or 1 leaves that effect as set in the scene.
			if(options[0] == 1)
			{
				ssaoS.enabled = true;
			}
			
			if(options[0] == 0)

			{
				ssaoS.enabled = false;
			}
			
			if(options[1] == 1)
			{
				aoS.enabled = true;
			}
			
			if(options[1] == 0)

			{
				aoS.enabled = false;
			}
			
			if(options[2] == 1)
			{
				vignettingS.enabled = true;
			}
			
			if(options[2] == 0)

			{
				vignettingS.enabled = false;
			}
			
			if(options[3] == 1)
			{
				dofS.enabled = true;
			}
			
			if(options[3] == 0)

			{
				dofS.enabled = false;
			}
			
			if(options[4] == 1)
			{
				edS.enabled = true;
			}
			
			if(options[4] == 0)

			{
				edS.enabled = false;
			}
			
			if(options[5] == 1)
			{
				bloomS.enabled = true;
			}
			
			if(options[5] == 0)

			{
				bloomS.enabled = false;
			}
			
			if(options[6] == 1)
			{
				retroS.enabled = true;
			}
			
			if(options[6] == 0)

			{
				retroS.enabled = false;
			}
		}
	}
}
