// The tavern scenes, level01 and level02: the game master, the room and its furniture, the
// camera rig, the UI panels and the prefabs that the scripts instantiate. The floor's top is at
// y = 0, the entrances at the south, the bar and kitchen at the north.
using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// Layer number for the floor. Shifted into a mask (1 &lt;&lt; 8 = 256), it is the mask used by
	/// the purchase placement, the mouse target and the chairs.
	/// </summary>
	const int Ground = 8;

	/// <summary>
	/// Builds a tavern level. Every manager component lives on the one GameMaster object. The room,
	/// the furniture and the prefabs are wired into those managers. The camera rig and the panels
	/// come last, because Panels finds the camera by tag and the music object by name, and both
	/// must already exist.
	/// </summary>
	static void Tavern(bool levelOne)
	{
		// The GameMaster tag sits on the object that carries every manager component added below.
		var master = Make("GameMaster", 0, 0, 0, null, "GameMaster");
		var core = master.AddComponent<GlobalCore>();
		core.playRandomVoice = true;
		var clients = master.AddComponent<ClientMaster>();
		var jobs = master.AddComponent<JobQueue>();
		var purchase = master.AddComponent<PurchaseCentral>();
		var messages = master.AddComponent<MessageMaster>();
		var employment = master.AddComponent<EmploymentMaster>();
		var panels = master.AddComponent<PanelChecker>();
		var timer = master.AddComponent<Timer>();
		var research = master.AddComponent<ResearchMaster>();
		var dirt = master.AddComponent<DirtMaster>();
		var levelClear = master.AddComponent<LevelClear>();
		var timedMessages = master.AddComponent<TimedMessageMaker>();
		Sound(master);

		var floor = Make("Floor", 0, -0.5f, 0);
		floor.transform.localScale = new Vector3(60, 1, 60);
		// The floor goes on the Ground layer so that the masks built from 1 << Ground in this file
		// include it.
		floor.layer = Ground;
		floor.AddComponent<Collider>();

		// The music and the voices.
		var music = Make("Music").AddComponent<MusicMaster>();
		// The music source plays at 0.15 volume. Options later reach this same source by finding
		// the object named Music.
		Sound(music.gameObject).volume = 0.15f;
		music.closed = Clip("closedMusic", 30f);
		// There is one closed-shop track and two open-shop tracks, all 30 seconds long.
		music.open = new[] { Clip("openMusic0", 30f), Clip("openMusic1", 30f) };
		core.musicMaster = music;
		core.reject = Clip("reject");
		core.shopOpen = Clips("shopOpen", 2);
		core.shopClose = Clips("shopClose", 2);
		core.purchase = Clips("purchaseVoice", 2);
		core.hiring = Clips("hiringVoice", 2);
		core.firing = Clips("firingVoice", 2);
		core.researching = Clips("researchVoice", 2);
		core.researchingStop = Clips("researchStopVoice", 2);
		core.moneyShort = Clips("moneyShortVoice", 2);
		// There are three idle voices, while every other voice set has two.
		core.randomVoice = Clips("idleVoice", 3);
		core.spendingSound = Clip("spending");

		// Guests come in at the entrances and wait in the lobby.
		clients.clientFrequency = 1f;
		clients.clientCounter = 10f;
		// The two entrances stand at x = -2 and 2 on z = -20. Each lobby point shares its
		// entrance's x, ten units further in at z = -10.
		clients.entranceTransform = new[] { Entrance("Entrance0", -2), Entrance("Entrance1", 2) };
		clients.lobbyTransform = new[] { Make("Lobby0", -2, 0, -10).transform, Make("Lobby1", 2, 0, -10).transform };
		clients.clientTypes = new[] { Client("Warrior", true), Client("Wizard", false) };
		// clientNumber has one slot per client type, so it matches clientTypes' length of two.
		clients.clientNumber = new int[2];
		jobs.jobStone = Prefab(Make("JobStone"));
		jobs.jobStone.AddComponent<JobStone>();

		// Money, shop and furniture.
		purchase.money = 1000;
		// The price is 5 for beer and 10 for pie.
		purchase.beerPrice = 5;
		purchase.piePrice = 10;
		purchase.surfaceOffset = 0.5f;
		// The mask is 1 << 8, which equals 256 and selects only the floor's layer.
		purchase.detectedLayer = 1 << Ground;
		purchase.posMoneyColor = Color.green;
		purchase.negMoneyColor = Color.red;
		purchase.turnSound = Clip("turn", 0.3f);
		// The spawn point has a Renderer and a HideOnExecute component.
		purchase.initialTransform = Make("SpawnPoint", 0, 0.5f, -4).transform;
		purchase.initialTransform.gameObject.AddComponent<Renderer>();
		purchase.initialTransform.gameObject.AddComponent<HideOnExecute>();
		master.AddComponent<MissionWrapper>();
		Make("MouseTarget").AddComponent<PlaceTargetWithMouse>().groundLayer = 1 << Ground;
		purchase.moneyLabel01 = Text("MoneyLabel01");
		purchase.moneyLabel02 = Text("MoneyLabel02");
		// There are four chairs along z = 0, at x = 3i - 4.5, which gives -4.5, -1.5, 1.5 and 4.5.
		for (int i = 0; i < 4; i++) Chair("Chair" + i, 3 * i - 4.5f, 0);
		MugRack();
		var barrel = Make("Barrel", 8, 0.5f, 4, null, "Barrel");
		barrel.AddComponent<Collider>();
		var keg = barrel.AddComponent<BarrelController>();
		// The barrel spot is a child placed at world (8, 0, 3), on the floor one unit south of the
		// barrel.
		keg.offset = Make("BarrelSpot", 8, 0, 3, barrel.transform);
		keg.opened = true;
		// Both counters start at the same 20.
		keg.remaining = keg.actuallyRemaining = 20;
		keg.textThought = Thought("BarrelText", barrel.transform);
		// The thought text is built under the barrel and then deactivated.
		keg.textThought.SetActive(false);
		var pumpkin = Make("Pumpkin", -6, 0.5f, 6, null, "Pumpkin");
		pumpkin.AddComponent<Collider>();
		pumpkin.AddComponent<PumpkinController>().textThought = Thought("PumpkinText", pumpkin.transform);
		// GetComponent fetches the PumpkinController added on the previous line, so that its
		// thought text can be hidden.
		pumpkin.GetComponent<PumpkinController>().textThought.SetActive(false);
		Ovens();
		var broom = Make("Broom", -3, 0.5f, -6, null, "Broom");
		broom.AddComponent<BroomController>();
		var basin = Make("Basin", 3, 0.5f, 8, null, "Basin");
		basin.AddComponent<Collider>();
		basin.AddComponent<Rigidbody>();
		Sound(basin);
		// The basin is a movable item: it has a Rigidbody and a sound, and its offSet spot sits
		// one unit south of it on the floor.
		basin.AddComponent<ItemController>().offSet = Make("BasinSpot", 3, 0, 7, basin.transform).transform;
		LightSwitch();
		var kitchenTable = Make("KitchenTable", -8, 0.5f, 8).AddComponent<KitchenTableController>();
		// The kitchen table has a single spot, a child at height 1.
		kitchenTable.tableSpot = new[] { Make("TableSpot", -8, 1, 8, kitchenTable.transform).transform };

		// The clock, the sun and the sky.
		timer.mainTimer = Text("Clock");
		// The clock and sub-clock are transparent TextMesh objects.
		timer.subTimer = Text("SubClock");
		timer.gameSpeed = 60f;
		timer.hours = 9;
		timer.directionalLight = Make("Sun", 0, 30, 0).AddComponent<Light>();
		// Start, target and the light's current intensity are all set to the same 1.2.
		timer.startDirectional = timer.targetDirectional = timer.directionalLight.intensity = 1.2f;
		timer.sky = Make("Sky").AddComponent<mset.Sky>();
		timer.sky.gameObject.AddComponent<SkyMove>();
		// The sky works the same way as the sun, with 0.5 for its start, target and master
		// intensity.
		timer.startSky = timer.targetSky = timer.sky.MasterIntensity = 0.5f;

		// Research, hiring, buying, messages and the level's goal.
		research.levels = new int[3];
		// The levels, progress and turnedOn arrays run in parallel, one entry per research line.
		// Their length of three matches the three ResearchController slots in Panels, whose
		// refInteger values are 0, 1 and 2.
		research.progress = new float[3];
		research.turnedOn = new bool[3];
		research.enabledColor = Color.green;
		research.disabledColor = Color.red;
		research.researchPower = 10f;
		research.researchPrice = 2f;
		// There is one dirt prefab, which carries a Renderer.
		dirt.dirts = new[] { Prefab(Make("Dirt")) };
		dirt.dirts[0].AddComponent<Renderer>();
		dirt.allowDirt = true;
		// The two worker prefabs are Bartender and Cook. Each message array has two entries.
		employment.workers = new[] { Worker("Bartender"), Worker("Cook") };
		employment.fireMessage = new[] { "Fine, I am off!", "You will regret this." };
		employment.employMessage = new[] { "Glad to be here!", "Where do I start?" };
		messages.redMessage = Ball("RedMessage");
		messages.blueMessage = Ball("BlueMessage");
		messages.greenMessage = Ball("GreenMessage");
		messages.messageParent = Make("MessageParent").transform;
		// Exactly one of the two level flags is true. Level one asks for 1 happy warrior and 0
		// wizards, with 5000 as the next offer. Level two asks for 2 and 2, with 10000.
		levelClear.isLevelOne = levelOne;
		levelClear.isLevelTwo = !levelOne;
		levelClear.happyWarriorReq = levelOne ? 1 : 2;
		levelClear.happyWizardReq = levelOne ? 0 : 2;
		levelClear.nextOffer = levelOne ? 5000 : 10000;
		levelClear.storyString = new[] { "The guild has heard of your ale.", "Travellers speak of your pies." };
		timedMessages.messageMaster = messages;
		timedMessages.welcomeTextTitle = "Welcome, innkeeper!";
		timedMessages.welcomeText = "Open the tavern, hire a bartender and keep your guests happy.";
		timedMessages.secondWelcomeTextTitle = "A word of advice";
		timedMessages.secondWelcomeText = "Guests who leave happy spread the word.";
		// The event stone is registered as a prefab, and the same object is handed to the timed
		// message maker.
		var eventStone = Prefab(Make("EventStone")).AddComponent<EventStone>();
		eventStone.riskyInvestment = true;
		eventStone.mainText = new[] { "A merchant caravan needs a sponsor.", "A mine nearby is looking for investors." };
		timedMessages.eventStone = new[] { eventStone.gameObject };
		// The loader's targets follow the level: level one loads level two, and level two loads
		// the axe game. LevelClear keeps the loader's game object.
		var loader = Make("LevelLoader", 0, 0, 0, null, "LevelLoader").AddComponent<LevelLoader>();
		loader.loadLevelTwo = levelOne;
		loader.loadAxeGame = !levelOne;
		levelClear.levelLoader = loader.gameObject;

		// The camera rig must come before Panels, which reads the post effects from the
		// MainCamera-tagged object. Here that is the rig's camera, the only one this builder
		// creates.
		CameraRig();
		Panels(master, core, research, employment, panels, levelClear);
	}

	static Transform Entrance(string name, float x)
	{
		// Entrances stand on the south line at z = -20 and carry a Renderer and an
		// EntranceTransformDisable component.
		var entrance = Make(name, x, 0, -20);
		entrance.AddComponent<Renderer>();
		entrance.AddComponent<EntranceTransformDisable>();
		return entrance.transform;
	}

	static GameObject Thought(string name, Transform parent)
	{
		// The thought text is placed above its parent at height 2.2 and follows it as a child.
		// Both of its colours have alpha 0, so it starts invisible.
		var thought = Text(name, parent.position.x, 2.2f, parent.position.z, parent).gameObject;
		var face = thought.AddComponent<FaceCamera>();
		face.startingColor = new Color(1, 1, 1, 0);
		face.manaColor = new Color(0.3f, 0.5f, 1, 0);
		return thought;
	}

	static Transform Hand(string name, float x, GameObject body)
	{
		// Make takes world coordinates, so a hand is placed at world (x, 1, 0.3), not relative to
		// the body. The body is built at the origin, so the two coincide.
		return Make(name, x, 1, 0.3f, body.transform).transform;
	}

	static GameObject Chair(string name, float x, float z)
	{
		// A chair is placed on the Chair tag at y = 0.5 and given a Collider, a Rigidbody and a
		// sound. It is both a placeable object (ChairController, using the Ground mask) and a
		// movable item (ItemController). The chair is returned so that Panels can reuse this
		// builder for the shop's chair prefab.
		var chair = Make(name, x, 0.5f, z, null, "Chair");
		chair.AddComponent<Collider>();
		chair.AddComponent<Rigidbody>();
		Sound(chair);
		var place = chair.AddComponent<ChairController>();
		place.ready = true;
		place.detectLayer = 1 << Ground;
		place.transformHeight = 0.5f;
		var item = chair.AddComponent<ItemController>();
		// The seat spot is a child 0.6 south of the chair at floor height, and it carries the
		// SeatController.
		item.offSet = Make("Seat", x, 0, z - 0.6f, chair.transform).transform;
		item.offSet.gameObject.AddComponent<SeatController>();
		item.audioPickUpSound = Clip("pickUp", 0.3f);
		item.isRigidbodySound = true;
		// minimumMag is 1, and isRigidbodySound is set on the item. Its knock sounds are
		// chairKnock0 and chairKnock1.
		item.minimumMag = 1f;
		item.sounds = Clips("chairKnock", 2);
		return chair;
	}

	static void MugRack()
	{
		// Builds a rack holding two mugs. Each mug's starting local position is recorded in the
		// rack's mugPos array under the same index as the mug itself.
		var rack = Make("MugRack", 6, 1, 6);
		var pack = rack.AddComponent<MugPackController>();
		pack.mugs = new GameObject[2];
		pack.mugPos = new Vector3[2];
		for (int i = 0; i < 2; i++)
		{
			// The mugs sit at world x 5.8 and 6.2 beside the rack at (6, 1, 6).
			var mug = Make("Mug" + i, 5.8f + 0.4f * i, 1, 6, rack.transform, "Mug");
			mug.transform.localScale = new Vector3(0.2f, 0.3f, 0.2f);
			// Each mug's collider starts disabled and its Rigidbody kinematic, so the mugs rest on
			// the rack without physics.
			mug.AddComponent<Collider>().enabled = false;
			mug.AddComponent<Rigidbody>().isKinematic = true;
			var state = mug.AddComponent<MugController>();
			state.ready = true;
			state.motherObj = rack;
			// The foam is a hidden child 0.2 above its mug. It sits at the mug's own x.
			state.beerFoam = Make("Foam" + i, mug.transform.position.x, 1.2f, 6, mug.transform);
			state.beerFoam.AddComponent<BeerFoamController>();
			state.beerFoam.SetActive(false);
			pack.mugs[i] = mug;
			// The rack has unit scale and no rotation, so the recorded local positions are the
			// world offsets from the rack: (-0.2, 0, 0) for Mug0 and (0.2, 0, 0) for Mug1.
			pack.mugPos[i] = mug.transform.localPosition;
		}
	}

	static void Ovens()
	{
		// The oven parent at (-8, 0, 2) holds a hidden fire and two ovens. The ovens are stored as
		// oven01 and oven02 on the parent.
		var mother = Make("Oven", -8, 0, 2).AddComponent<OvenMother>();
		mother.fireParticle = Make("Fire", -8, 0.5f, 2, mother.transform);
		mother.fireParticle.AddComponent<ParticleSystem>();
		mother.fireParticle.SetActive(false);
		for (int i = 0; i < 2; i++)
		{
			// The ovens sit at z = 1 and z = 3 (1 + 2i). Each oven's offset spot is one unit east
			// of it on the floor, and its pie spot is at height 0.6 inside it.
			var oven = Make("Oven" + i, -8, 0.5f, 1 + 2 * i, mother.transform, "Oven").AddComponent<OvenController>();
			oven.offset = Make("OvenSpot" + i, -7, 0, 1 + 2 * i, oven.transform);
			oven.pieSpot = Make("PieSpot" + i, -8, 0.6f, 1 + 2 * i, oven.transform);
			if (i == 0) mother.oven01 = oven; else mother.oven02 = oven;
		}
	}

	static void LightSwitch()
	{
		// The switch carries both LightAI and LightController. The tavern light and the two wall
		// flames are its children and all start inactive.
		var lever = Make("LightSwitch", 0, 1, 9, null, "Light");
		lever.AddComponent<LightAI>();
		var lights = lever.AddComponent<LightController>();
		lights.lightObj = Make("TavernLight", 0, 4, 0, lever.transform).AddComponent<Light>();
		lights.lightObj.gameObject.SetActive(false);
		lights.flames = new[] { Make("Flame0", -4, 2, 9, lever.transform), Make("Flame1", 4, 2, 9, lever.transform) };
		foreach (var flame in lights.flames) flame.SetActive(false);
	}

	static GameObject Ball(string name)
	{
		// A message ball is a prefab with a MessageBall component and a child named Ball. That
		// child holds a disabled position tween.
		var ball = Make(name);
		ball.AddComponent<MessageBall>();
		Tween<TweenPosition>(Make("Ball", 0, 0, 0, ball.transform));
		return Prefab(ball);
	}

	// A guest: warriors drink beer, wizards eat pie.
	static GameObject Client(string name, bool isWarrior)
	{
		// The warrior flag sets isWarrior and isBeer, and their opposites isWizard and isPie, so
		// each client has exactly one role. The client moves at NavMesh speed 1.5, and its
		// obstacle starts disabled.
		var client = Make(name, 0, 0, 0, null, "Client");
		var ai = client.AddComponent<ClientAI>();
		client.AddComponent<Movement>();
		client.AddComponent<NavMeshAgent>().speed = 1.5f;
		client.AddComponent<NavMeshObstacle>().enabled = false;
		var ik = client.AddComponent<IKCtrl>();
		var exit = client.AddComponent<ClientExit>();
		exit.isWarrior = isWarrior;
		exit.isWizard = !isWarrior;
		client.AddComponent<DirtController>();
		Sound(client);
		ai.isBeer = isWarrior;
		ai.isPie = !isWarrior;
		ai.cashRange = 10;
		ai.rightHand = Hand("RightHand", -0.3f, client);
		ai.leftHand = Hand("LeftHand", 0.3f, client);
		ai.head = Make("Head", 0, 1.7f, 0, client.transform).transform;
		ai.eatingPie = Clip("eatingPie");
		ai.finishPie = Clip("finishPie");
		ai.paySound = Clip("pay");
		ai.drinking = Clip("drinking");
		ai.drinkingEnd = Clip("drinkingEnd");
		// There are five armour pieces and one arms object, all children built and then hidden.
		ai.armor = new GameObject[5];
		for (int i = 0; i < 5; i++)
		{
			ai.armor[i] = Make("Armor" + i, 0, 1, 0, client.transform);
			ai.armor[i].SetActive(false);
		}
		ai.arms = new[] { Make("Arms", 0, 1, 0, client.transform) };
		ai.arms[0].SetActive(false);
		// There is a single body material named skin.
		ai.bodyColor = new[] { new Material { name = "skin" } };
		ai.meshObj = Make("Body", 0, 1, 0, client.transform);
		ai.meshObj.AddComponent<Renderer>();
		ai.textMeshObj = Thought("Thought", client.transform);
		// The IK left-hand target has disabled position and rotation tweens that would raise it to
		// (0.1, 1.5, 0.3) and tilt it -60 degrees about x.
		ik.leftHandObj = Make("HandTarget", 0.3f, 1.2f, 0.4f, client.transform).transform;
		Tween<TweenPosition>(ik.leftHandObj.gameObject).to = new Vector3(0.1f, 1.5f, 0.3f);
		Tween<TweenRotation>(ik.leftHandObj.gameObject).to = new Vector3(-60, 0, 0);
		// The finished client is registered as a prefab. ClientMaster receives it through
		// clientTypes.
		return Prefab(client);
	}

	static GameObject Worker(string name)
	{
		var worker = Make(name, 0, 0, 0, null, "Employee");
		// A worker is scaled to twice the height on y. It is tagged Employee.
		worker.transform.localScale = new Vector3(1, 2, 1);
		var ai = worker.AddComponent<EmployeeAI>();
		worker.AddComponent<Movement>();
		worker.AddComponent<NavMeshAgent>();
		worker.AddComponent<IKCtrl>().leftHandObj = Make("HandTarget", 0.3f, 1.2f, 0.4f, worker.transform).transform;
		worker.AddComponent<EmployeeController>().response = Clips("response", 2);
		worker.AddComponent<Collider>();
		Sound(worker);
		// precisionDist is 0.05. The mugPos and piePos offsets are small positions: mugPos is 0.1
		// along z, and piePos is raised 0.1 as well.
		ai.precisionDist = 0.05f;
		ai.rightHand = Hand("RightHand", -0.3f, worker);
		ai.leftHand = Hand("LeftHand", 0.3f, worker);
		ai.head = Make("Head", 0, 1.7f, 0, worker.transform).transform;
		ai.mugPos = new Vector3(0, 0, 0.1f);
		ai.piePos = new Vector3(0, 0.1f, 0.1f);
		ai.liquidFill = Clip("liquidFill", 2f);
		// Each worker gets its own Pie prefab with a Collider and a Rigidbody.
		ai.pie = Prefab(Make("Pie"));
		ai.pie.AddComponent<Collider>();
		ai.pie.AddComponent<Rigidbody>();
		ai.gotNothing = new[] { "Nothing to do...", "Any work for me?" };
		ai.textMeshObj = Thought("Thought", worker.transform);
		return Prefab(worker);
	}

	static void CameraRig()
	{
		// The rig starts at the same point as its LobbyView marker, (0, 12, -16). The loading-bay
		// view sits at (10, 12, -10).
		var rig = Make("CameraRig", 0, 12, -16).AddComponent<Mouse>();
		rig.movementSpeed = 10f;
		rig.rotateSpeed = 60f;
		rig.zoomSpeed = 10f;
		rig.lobbyTransform = Make("LobbyView", 0, 12, -16).transform;
		rig.loadbayTransform = Make("LoadingBayView", 10, 12, -10).transform;
		// The camera is created at the rig's position before being parented, so it stays on the
		// rig with zero local offset. It is pitched 45 degrees down.
		var cam = Camera(0, 12, -16);
		cam.transform.parent = rig.transform;
		cam.transform.localEulerAngles = new Vector3(45, 0, 0);
		rig.cam = cam.transform;
		var settings = cam.AddComponent<SettingsController>();
		// SettingsController tracks seven options, one for each effect assigned below. The
		// pixelizer and the antialiasing effect start disabled, and the other effects stay
		// enabled.
		settings.options = new int[7];
		settings.ssaoS = cam.AddComponent<SSAOEffect>();
		settings.aoS = cam.AddComponent<AmbientObscurance>();
		settings.vignettingS = cam.AddComponent<Vignetting>();
		settings.dofS = cam.AddComponent<DepthOfFieldScatter>();
		settings.edS = cam.AddComponent<EdgeDetectEffectNormals>();
		settings.bloomS = cam.AddComponent<BloomAndLensFlares>();
		settings.retroS = cam.AddComponent<SimplePixelizer>();
		settings.retroS.enabled = false;
		cam.AddComponent<AntialiasingAsPostEffect>().enabled = false;
	}

	static void Panels(GameObject master, GlobalCore core, ResearchMaster research, EmploymentMaster employment, PanelChecker panels, LevelClear levelClear)
	{
		// The shop toggle receives the GlobalCore through its gloablCore field.
		Make("ShopToggle").AddComponent<OnClickToggle>().gloablCore = core;

		var options = Make("Options");
		Sound(options);
		var settings = options.AddComponent<GameSettings>();
		// The post effects on the camera are found through its MainCamera tag, so CameraRig must
		// have run first.
		var cam = GameObject.FindGameObjectWithTag("MainCamera");
		settings.canOption = true;
		settings.tabPanel = Fader("OptionsPanel").GetComponent<TweenAlpha>();
		settings.tabSound = Clip("tab", 0.3f);
		settings.tabExitSound = Clip("tabExit", 0.3f);
		// The Music object is found by name, and .audio returns the AudioSource given to it at the
		// start of Tavern.
		settings._music = GameObject.Find("Music").audio;
		settings.stateLabel = Label("StateLabel");
		settings.fpsLabel = Label("FPSLabel");
		Tween<TweenAlpha>(settings.fpsLabel.gameObject);
		settings.resolutionLabel = Label("ResolutionLabel");
		settings.textureLabel = Label("TextureLabel");
		settings.aaLabel = Label("AALabel");
		settings.shadowLabel = Label("ShadowLabel");
		settings.vsyncLabel = Label("VSyncLabel");
		settings.postAA = cam.GetComponent<AntialiasingAsPostEffect>();
		// The seven flags follow the label order SSAO, AO, Vignetting, DOF, ED, Bloom, Retro. Only
		// Retro is false, matching the disabled pixelizer.
		settings.options = new[] { true, true, true, true, true, true, false };
		settings.label = Labels("SSAO", "AO", "Vignetting", "DOF", "ED", "Bloom", "Retro");
		settings.ssao = cam.GetComponent<SSAOEffect>();
		settings.ao = cam.GetComponent<AmbientObscurance>();
		settings.vignetting = cam.GetComponent<Vignetting>();
		settings.dof = cam.GetComponent<DepthOfFieldScatter>();
		settings.ed = cam.GetComponent<EdgeDetectEffectNormals>();
		settings.bloom = cam.GetComponent<BloomAndLensFlares>();
		settings.retro = cam.GetComponent<SimplePixelizer>();

		// The message panel starts 600 below the origin, and its tween's from is that same point.
		var panel = Make("MessagePanel", 0, -600, 0, null, "MessagePanel");
		Tween<TweenPosition>(panel).from = new Vector3(0, -600, 0);
		var reader = panel.AddComponent<MessageController>();
		reader.baseText = Label("MessageText", panel.transform);
		reader.yesButton = Make("YesButton", 0, 0, 0, panel.transform);
		reader.noButton = Make("NoButton", 0, 0, 0, panel.transform);
		reader.closeButton = Make("CloseButton", 0, 0, 0, panel.transform);
		reader.playerAddress = Label("PlayerAddress", panel.transform);
		reader.levelClear = levelClear;

		panels.researchPanel = Make("ResearchPanel");
		panels.employmentPanel = Make("EmploymentPanel");
		panels.purchasePanel = Make("PurchasePanel");
		// The research, employment and purchase panels each get a disabled tween towards (0, 300,
		// 0).
		foreach (var slide in new[] { panels.researchPanel, panels.employmentPanel, panels.purchasePanel })
			Tween<TweenPosition>(slide).to = new Vector3(0, 300, 0);

		for (int i = 0; i < 3; i++)
		{
			var slot = Make("ResearchSlot" + i, 0, 0, 0, panels.researchPanel.transform);
			Sound(slot);
			var controller = slot.AddComponent<ResearchController>();
			// refInteger i ties each slot to index i of the research arrays, which is why three
			// slots are built to match those arrays.
			controller.refInteger = i;
			controller.researchMaster = research;
			controller.progress = Make("ResearchProgress" + i, 0, 0, 0, slot.transform).AddComponent<UISlider>();
			controller.overlay = Make("ResearchOverlay" + i, 0, 0, 0, slot.transform).AddComponent<UISprite>();
			controller.levelLabel = Label("ResearchLevel" + i, slot.transform);
			controller.beginResearch = Clip("beginResearch", 0.5f);
			controller.stopResearch = Clip("stopResearch", 0.5f);
		}

		// The confirm panel is parented under the employment panel, so that panel must already
		// exist.
		var confirm = Make("ConfirmPanel", 0, 0, 0, panels.employmentPanel.transform).AddComponent<ConfirmController>();
		confirm.nameObj = Label("ConfirmName", confirm.transform);
		confirm.hiringObj = Label("ConfirmHiringFee", confirm.transform);
		confirm.wageObj = Label("ConfirmWage", confirm.transform);
		confirm.employmentMaster = employment;
		Make("HireButton", 0, 0, 0, confirm.transform).AddComponent<ConfirmButton>();
		Candidate(0, "Bram Oakes", 0, 100, 20, 0.8f, 0.95f, confirm.gameObject);
		Candidate(1, "Mira Fenn", 1, 150, 30, 0.7f, 0.9f, confirm.gameObject);

		employment.workerWindow = Fader("WorkerWindow");
		employment.workerNameLabel = Label("WorkerName", employment.workerWindow.transform).gameObject;
		employment.wageLabel = Label("WageLabel", employment.workerWindow.transform);
		// The tiredness and morale sliders live in the worker window with its labels.
		employment.sliderTiredness = Make("TirednessSlider", 0, 0, 0, employment.workerWindow.transform).AddComponent<UISlider>();
		employment.sliderMorale = Make("MoraleSlider", 0, 0, 0, employment.workerWindow.transform).AddComponent<UISlider>();

		var buyChair = Make("BuyChair", 0, 0, 0, panels.purchasePanel.transform);
		Sound(buyChair);
		var item = buyChair.AddComponent<PurchaseItem>();
		item.price = 100;
		// The shop's chair is built with the same Chair builder at (0, 0.5, -4) and then
		// registered as a prefab. It costs 100.
		item.item = Prefab(Chair("ChairForSale", 0, -4));
		item.cashIn = Clip("cashIn", 0.5f);
		item.reject = Clip("rejectBuy", 0.5f);

		var tutorial = Make("Tutorial").AddComponent<TutorialMaster>();
		// The tutorial's next control starts inactive. There are three tutorial steps, each a
		// hidden fader.
		tutorial.externalCont = Make("TutorialNext");
		tutorial.externalCont.SetActive(false);
		tutorial.nextPanel = new[] { Fader("TutorialStep0"), Fader("TutorialStep1"), Fader("TutorialStep2") };
	}

	static void Candidate(int index, string name, int position, int hiringFee, int wageFee, float speed, float energy, GameObject confirmPanel)
	{
		// A candidate card is added under the object named EmploymentPanel. It fills sliders and
		// fees from the arguments.
		var candidate = Make("Candidate" + index, 0, 0, 0, GameObject.Find("EmploymentPanel").transform).AddComponent<EmploymentCore>();
		candidate.nameLabel = Label("CandidateName" + index, candidate.transform);
		candidate.nameLabel.text = name;
		candidate.speed = Make("Speed" + index, 0, 0, 0, candidate.transform).AddComponent<UISlider>();
		candidate.speed.value = speed;
		candidate.energy = Make("Energy" + index, 0, 0, 0, candidate.transform).AddComponent<UISlider>();
		candidate.energy.value = energy;
		candidate.research = Make("Research" + index, 0, 0, 0, candidate.transform).AddComponent<UISlider>();
		candidate.research.value = 0.5f;
		candidate.cooking = Make("Cooking" + index, 0, 0, 0, candidate.transform).AddComponent<UISlider>();
		// Cooking is 0.8 only for position 1, and 0.3 otherwise. Research is 0.5 for everyone.
		candidate.cooking.value = position == 1 ? 0.8f : 0.3f;
		candidate.position = position;
		candidate.hiringFee = hiringFee;
		candidate.wageFee = wageFee;
		// Age comes from the index: 25 for candidate 0 and 35 for candidate 1.
		candidate.age = 25 + 10 * index;
		candidate.confirmPanel = confirmPanel;
	}
}
