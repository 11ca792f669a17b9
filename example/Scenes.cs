// The game's scenes, built in code as the scene files would lay them out: the objects that the
// scripts look up, with their fields wired and their inspector values. Sounds are clips with a
// name and a length; art is left out.
using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// Maps each scene name to the method that builds it. level01 and level02 share the tavern
	/// builder and differ only in its flag.
	/// </summary>
	public static void Register()
	{
		PlayerLoop.Scenes["Launcher"] = Launcher;
		PlayerLoop.Scenes["Logo"] = Logo;
		PlayerLoop.Scenes["MainMenu"] = MainMenu;
		PlayerLoop.Scenes["Loading"] = Loading;
		PlayerLoop.Scenes["level01"] = () => Tavern(true);
		PlayerLoop.Scenes["level02"] = () => Tavern(false);
		PlayerLoop.Scenes["miniGameAxe"] = AxeGame;
		PlayerLoop.Scenes["miniGameCount"] = CountGame;
		PlayerLoop.Scenes["miniGameCard"] = CardGame;
	}

	/// <summary>
	/// The parent is set before the position, and position is in world space. So a child lands
	/// exactly at the given coordinates: Make("Seat", x, 0, z - 0.6f, chair) sits 0.6 south of the
	/// chair whatever the chair's transform. The tag defaults to Untagged.
	/// </summary>
	static GameObject Make(string name, float x = 0, float y = 0, float z = 0, Transform parent = null, string tag = "Untagged")
	{
		var g = new GameObject(name) { tag = tag };
		if (parent != null) g.transform.parent = parent;
		g.transform.position = new Vector3(x, y, z);
		return g;
	}

	static GameObject Prefab(GameObject g)
	{
		// Registers the object with PlayerLoop and hands the same object back, so calls can be
		// chained, as in Prefab(Make(...)).
		PlayerLoop.Prefab(g);
		return g;
	}

	/// <summary>
	/// A clip is only a name and a length in seconds, with 1 second as the default.
	/// </summary>
	static AudioClip Clip(string name, float length = 1f) { return new AudioClip(name, length); }

	static AudioSource Sound(GameObject g, AudioClip clip = null)
	{
		// The source is returned so callers can adjust it, as the tavern music does with its
		// volume.
		var source = g.AddComponent<AudioSource>();
		source.clip = clip;
		return source;
	}

	static AudioClip[] Clips(string name, int count)
	{
		var clips = new AudioClip[count];
		// Each clip's index is appended to its name: Clips("pong", 2) gives pong0 and pong1, each
		// with the default 1-second length.
		for (int i = 0; i < count; i++) clips[i] = Clip(name + i);
		return clips;
	}

	static UILabel Label(string name, Transform parent = null) { return Make(name, 0, 0, 0, parent).AddComponent<UILabel>(); }

	static UILabel[] Labels(params string[] names)
	{
		var labels = new UILabel[names.Length];
		// Each name gets "Label" appended, so "SSAO" becomes an object named SSAOLabel.
		for (int i = 0; i < names.Length; i++) labels[i] = Label(names[i] + "Label");
		return labels;
	}

	static TextMesh Text(string name, float x = 0, float y = 0, float z = 0, Transform parent = null)
	{
		var text = Make(name, x, y, z, parent).AddComponent<TextMesh>();
		// Text starts fully transparent (alpha 0), so nothing shows until a script changes its
		// colour.
		text.color = new Color(1, 1, 1, 0);
		return text;
	}

	// A tween waits until PlayForward; one left enabled plays forward when the scene starts.
	static T Tween<T>(GameObject g) where T : UITweener, new()
	{
		// The tween is returned so the caller can set its from, to, duration or callback.
		var tween = g.AddComponent<T>();
		tween.enabled = false;
		return tween;
	}

	// A panel or button that a TweenAlpha shows and hides.
	static GameObject Fader(string name, Transform parent = null)
	{
		// The sprite starts at alpha 0 with its fade tween disabled, so the panel is hidden until
		// played.
		var g = Make(name, 0, 0, 0, parent);
		g.AddComponent<UISprite>().alpha = 0;
		Tween<TweenAlpha>(g);
		return g;
	}

	static GameObject Camera(float x, float y, float z)
	{
		// The camera is named Main Camera and tagged MainCamera. The HeadController target in the
		// menu and the effect lookups in the tavern panels both find it through that tag.
		var cam = Make("Main Camera", x, y, z, null, "MainCamera");
		cam.AddComponent<Camera>();
		return cam;
	}

	static void Launcher()
	{
		var launcher = Make("Launcher").AddComponent<Launcher>();
		var help = Make("HelpPanel");
		Tween<TweenPosition>(help).to = new Vector3(0, 500, 0);
		launcher.panelHelp = help;
		launcher.resolutionLabel = Label("ResolutionLabel");
		launcher.textureLabel = Label("TextureLabel");
		launcher.aaLabel = Label("AALabel");
		launcher.shadowLabel = Label("ShadowLabel");
		launcher.vsyncLabel = Label("VSyncLabel");
		// The options array has seven slots, one for each of the seven effect labels created on
		// the next line.
		launcher.options = new int[7];
		launcher.label = Labels("SSAO", "AO", "Vignetting", "DOF", "ED", "Bloom", "Retro");
	}

	static void Logo()
	{
		var logo = Make("Logo");
		// The logo movie and its sound both last 6 seconds.
		logo.AddComponent<PlayLogo>().logoMovie = new MovieTexture("logoMovie", 6f);
		Sound(logo, Clip("logoSound", 6f));
	}

	static void MainMenu()
	{
		// The camera is built before the parade, because the first horse's HeadController looks it
		// up by tag.
		Camera(0, 3, -10);
		Make("Central").AddComponent<Central>();
		var barrel = Make("Barrel", 0, 0.5f, 0);
		barrel.AddComponent<Collider>();
		var newGame = barrel.AddComponent<NewGame>();
		newGame.light01 = Make("Light01", -3, 4, 0).AddComponent<Light>();
		newGame.light02 = Make("Light02", 3, 4, 0).AddComponent<Light>();
		newGame.original = new Color(1, 0.8f, 0.6f);
		// Both lights start in the original warm colour. newColor is kept on NewGame as the
		// alternative.
		newGame.light01.color = newGame.light02.color = newGame.original;
		newGame.newColor = new Color(1, 0.4f, 0.1f);
		var parade = Make("Parade", 20, 0, 6).AddComponent<MenuPopulator>();
		parade.endPoint = Make("ParadeEnd", -20, 0, 6).transform;
		parade.models = new GameObject[4];
		for (int i = 0; i < 4; i++)
		{
			// The horses start 10 apart along x (20, 10, 0, -10) on the same line as the parade's
			// end point at x = -20.
			parade.models[i] = Make("Horse" + i, 20 - 10 * i, 0, 6);
			parade.models[i].AddComponent<HorseMove>().moveSpeed = 1f;
		}
		// Only the first horse gets an Animator and a HeadController.
		parade.models[0].AddComponent<Animator>();
		parade.models[0].AddComponent<HeadController>().target = GameObject.FindGameObjectWithTag("MainCamera").transform;
		Make("ExitButton").AddComponent<ExitScript>();
		// The LevelLoader tag is what the Loading scene checks for before it builds its own.
		Make("LevelLoader", 0, 0, 0, null, "LevelLoader").AddComponent<LevelLoader>().loadLevelOne = true;
	}

	static void Loading()
	{
		// A run that starts at Loading has no kept LevelLoader; this one stands in for the menu's.
		if (GameObject.FindGameObjectWithTag("LevelLoader") == null)
			Make("LevelLoader", 0, 0, 0, null, "LevelLoader").AddComponent<LevelLoader>().loadLevelOne = true;
		// LoaderBool is the only other object in this scene.
		Make("Loader").AddComponent<LoaderBool>();
	}
}
