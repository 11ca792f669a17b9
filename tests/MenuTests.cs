/*
 * Drives the launcher, logo, main menu and loading scenes through the player loop and checks
 * labels, saved preferences, screen and quality settings, and which scene is loaded after given
 * runs of time. Each test gets a fresh Game whose constructor resets the loop and deletes all
 * preferences, so the launcher always starts as a first run.
 */
using UnityEngine;
using Xunit;

public class MenuTests : Game
{
	[Fact]
	public void LauncherFirstRunWritesAndShowsDefaults()
	{
		Load("Launcher");
		// A short run is needed before labels are read: LoadScene only sends Awake and OnEnable,
		// and Start runs on the first step.
		Run(0.1f);
		Assert.Equal("1280 X 720", Text("ResolutionLabel"));
		Assert.Equal("FORCED", Text("TextureLabel"));
		Assert.Equal("MSAA 4X", Text("AALabel"));
		Assert.Equal("ON", Text("ShadowLabel"));
		Assert.Equal("OFF", Text("VSyncLabel"));
		foreach (var effect in new[] { "SSAO", "AO", "Vignetting", "DOF", "ED", "Bloom" }) Assert.Equal("ON", Text(effect + "Label"));
		Assert.Equal("OFF", Text("RetroLabel"));
		// Options reads 1 once the first run has written its defaults, and AA 4 and Shadow 100
		// match the MSAA 4X and ON labels.
		Assert.Equal(1, PlayerPrefs.GetInt("Options"));
		Assert.Equal(4, PlayerPrefs.GetInt("AA"));
		Assert.Equal(100, PlayerPrefs.GetInt("Shadow"));
	}

	[Fact]
	public void LauncherOptionsCycleLabelsAndPrefs()
	{
		Load("Launcher");
		Run(0.1f);
		var aa = new string[5];
		for (int i = 0; i < 5; i++)
		{
			Play("send Launcher ChangeAASetting");
			aa[i] = Text("AALabel") + "/" + PlayerPrefs.GetInt("AA");
		}
		// From the default 4, each press moves AA to 2, 1, 0 and 8 and then back to 4, with 1
		// shown as FXAA and 0 as OFF.
		Assert.Equal(new[] { "MSAA 2X/2", "FXAA/1", "OFF/0", "MSAA 8X/8", "MSAA 4X/4" }, aa);
		var texture = new string[3];
		for (int i = 0; i < 3; i++)
		{
			Play("send Launcher ChangeTextureSetting");
			texture[i] = Text("TextureLabel") + "/" + PlayerPrefs.GetInt("Texture");
		}
		// Texture goes from 2 to 1, 0 and back to 2, shown as ENABLED, DISABLED and FORCED.
		Assert.Equal(new[] { "ENABLED/1", "DISABLED/0", "FORCED/2" }, texture);
		Play("send Launcher ChangeResolutionSetting", "send Launcher ChangeShadowSetting", "send Launcher ChangeVSyncSetting", "send Launcher Retro", "send Launcher SSAO");
		Assert.Equal("1600 X 900", Text("ResolutionLabel"));
		Assert.Equal("OFF", Text("ShadowLabel"));
		Assert.Equal("1st FRAME", Text("VSyncLabel"));
		Assert.Equal("ON", Text("RetroLabel"));
		Assert.Equal("OFF", Text("SSAOLabel"));
		// One press each gives resolution 1 (1600 X 900), shadow 0, vsync 1 (1st FRAME), retro 1
		// and SSAO 0.
		Assert.Equal(new[] { 1, 0, 1, 1, 0 }, new[] { PlayerPrefs.GetInt("Resolution"), PlayerPrefs.GetInt("Shadow"), PlayerPrefs.GetInt("Vsync"), PlayerPrefs.GetInt("Retro"), PlayerPrefs.GetInt("Ssao") });
		Play("send Launcher ResetDefault");
		Assert.Equal("1280 X 720", Text("ResolutionLabel"));
		// Only the resolution label and Retro are checked after ResetDefault.
		Assert.Equal(0, PlayerPrefs.GetInt("Retro"));
	}

	[Fact]
	public void LaunchSavesAppliesAndLoadsLogo()
	{
		Load("Launcher");
		Run(0.1f);
		// AA pressed twice from 4 reaches 1, FXAA, which is expected to leave
		// QualitySettings.antiAliasing at 0; one resolution press gives the 1600 width.
		Play("send Launcher ChangeResolutionSetting", "send Launcher ChangeAASetting", "send Launcher ChangeAASetting", "send Launcher LaunchNow");
		Assert.True(Find<TweenPosition>("HelpPanel").enabled);
		Assert.Equal(0, QualitySettings.antiAliasing);
		Assert.Equal(1600, Screen.width);
		Assert.True(Screen.fullScreen);
		Run(0.1f);
		Assert.Equal("Logo", Application.loadedLevelName);
	}

	[Fact]
	public void LogoPlaysThenLoadsMainMenuOnce()
	{
		Load("Logo");
		// At 5 s the logo is still up; by 8 s MainMenu is loaded, and a single "scene MainMenu"
		// line shows it was loaded once and not on every later frame.
		Run(5);
		Assert.True(Printed("Logo plays logoSound"));
		Assert.Equal("Logo", Application.loadedLevelName);
		Run(3);
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.Single(output.FindAll(line => line.Contains("scene MainMenu")));
	}

	[Fact]
	public void MenuBarrelLightsUpAndStartsOnlyWhenHovered()
	{
		Load("MainMenu");
		var barrel = Find<NewGame>("Barrel");
		// A click before any hover must leave the menu in place.
		Play("press Fire1");
		Run(0.1f);
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Play("send Barrel OnMouseEnter");
		Run(1.5f);
		Assert.Equal(barrel.newColor, barrel.light02.color);
		// The ranges accept a value near its end point after 1.5 s rather than an exact one.
		Assert.InRange(barrel.light01.range, 29.9f, 30.5f);
		Play("send Barrel OnMouseExit");
		Run(1.5f);
		Assert.Equal(barrel.original, barrel.light01.color);
		Assert.InRange(barrel.light02.range, 9.4f, 10.1f);
		Play("send Barrel OnMouseEnter", "press Fire1");
		Run(0.1f);
		Assert.Equal("Loading", Application.loadedLevelName);
	}

	[Fact]
	public void MenuParadeSendsModelsBackToTheStart()
	{
		Load("MainMenu");
		var last = GameObject.Find("Horse3").transform;
		Run(5);
		Assert.InRange(last.position.x, -15.1f, -14.9f);
		Run(6);
		Assert.True(last.position.x > 10);
	}

	[Fact]
	public void ExitQuitsTheApplication()
	{
		Load("MainMenu");
		Play("send ExitButton CloseApplication");
		// Quitting is checked both through the loop's quit flag, which stops Run and RunUntil, and
		// through the printed line.
		Assert.True(PlayerLoop.quit);
		Assert.True(Printed("Application.Quit"));
	}

	[Fact]
	public void LoadingLoadsTheKeptLoadersLevelAfterTwoSeconds()
	{
		Load("MainMenu");
		var menuLoader = GameObject.FindGameObjectWithTag("LevelLoader");
		Load("Loading");
		// Run(1.9f) ends at 1.90 s, short of the 2 s wait, and 0.2 s more crosses it; the loader
		// carried over from MainMenu is then expected to count as null once level01 has loaded.
		Run(1.9f);
		Assert.Equal("Loading", Application.loadedLevelName);
		Run(0.2f);
		Assert.Equal("level01", Application.loadedLevelName);
		Assert.True(menuLoader == null);
	}
}
