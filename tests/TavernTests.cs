/*
 * Exercises the tavern game end to end through the Game base class: each test loads a scene,
 * drives frames with Run or RunUntil, injects input and messages with Play, then asserts on scene
 * objects, singleton components fetched with Master, UI label text and printed output. Tests that
 * need a worker or guest build them with Hire and OneGuest before waiting for behaviour to settle.
 * Waits use RunUntil, whose boolean result must be true, so each wait fails the test if the
 * condition never holds. Money figures across tests are checked against 900 after one Hire(0), or
 * against fixed totals after fees.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class TavernTests : Game
{
	[Fact]
	public void SavedSettingsApplyInGame()
	{
		// Settings are changed in the Launcher scene, and the assertions only check them after
		// level01 loads, so they must carry over between scenes.
		Load("Launcher");
		Run(0.1f);
		Play("send Launcher SSAO", "send Launcher ChangeTextureSetting", "send Launcher ChangeAASetting", "send Launcher ChangeAASetting");
		Load("level01");
		Run(0.1f);
		var cam = GameObject.FindGameObjectWithTag("MainCamera");
		// The expected state is that the SSAO toggle leaves SSAOEffect off and AmbientObscurance
		// on, and that two AA presses from the launcher default end at antiAliasing 0.
		Assert.False(cam.GetComponent<SSAOEffect>().enabled);
		Assert.True(cam.GetComponent<AmbientObscurance>().enabled);
		Assert.False(cam.GetComponent<SimplePixelizer>().enabled);
		Assert.Equal(AnisotropicFiltering.Enable, QualitySettings.anisotropicFiltering);
		Assert.Equal(0, QualitySettings.antiAliasing);
		Assert.Equal(100, QualitySettings.shadowDistance);
	}

	[Fact]
	public void OptionsPanelShowsOnTabAndCyclesSettings()
	{
		Load("level01");
		Run(0.1f);
		var music = GameObject.Find("Music").audio;
		Program.Play("hold Tab");
		Run(0.5f);
		// Holding Tab should duck the music to 0.02; after release one frame is enough to bring it
		// back to 0.15, compared to two decimal places.
		Assert.Equal(0.02f, music.volume);
		Assert.True(Find<TweenAlpha>("OptionsPanel").factor > 0);
		Assert.Equal("1280 X 720", Text("ResolutionLabel"));
		Program.Play("release Tab");
		PlayerLoop.Step();
		Assert.Equal(0.15f, music.volume, 2);
		Run(1.1f);
		// After 1.1 s the panel's fade has fully finished, so factor is exactly zero rather than
		// just small.
		Assert.Equal(0f, Find<TweenAlpha>("OptionsPanel").factor);
		Play("press F9");
		Run(1);
		// The expected text includes the bracketed colour prefix the label is rendered with, so a
		// plain "50.00 FPS" would not match.
		Assert.Equal("[00ff00]50.00 FPS", Text("FPSLabel"));
		// Four presses from the starting AA option cycle through to the console FXAA entry, which
		// is the option that enables the post-effect component checked next.
		Play("send Options ChangeAASetting", "send Options ChangeAASetting", "send Options ChangeAASetting", "send Options ChangeAASetting");
		Assert.Equal("CONSOLE FXAA", Text("AALabel"));
		Assert.True(GameObject.FindGameObjectWithTag("MainCamera").GetComponent<AntialiasingAsPostEffect>().enabled);
		// One press each moves resolution from 1280 X 720 to 1600 X 900, vsync to every frame, and
		// toggles bloom from on to off.
		Play("send Options ChangeResolutionSetting", "send Options ChangeVSyncSetting", "send Options Bloom");
		Assert.Equal("1600 X 900", Text("ResolutionLabel"));
		Assert.Equal("EVERY FRAME", Text("VSyncLabel"));
		Assert.False(GameObject.FindGameObjectWithTag("MainCamera").GetComponent<BloomAndLensFlares>().enabled);
		Assert.Equal("OFF", Text("BloomLabel"));
	}

	[Fact]
	public void OpeningAndClosingPlayVoicesAndChangeTheMusic()
	{
		Load("level01");
		Run(2);
		Assert.True(Printed("Music plays closedMusic"));
		Play("send ShopToggle OnClick");
		// isOpen flips immediately on click, while the voice and music changes need several
		// seconds of frames before they are printed.
		Assert.True(Master<GlobalCore>().isOpen);
		Run(6);
		Assert.True(Printed("GameMaster plays shopOpen"));
		Assert.True(Printed("Music plays openMusic"));
		Run(8);
		Assert.True(Printed("GameMaster plays idleVoice"));
		// Clearing output ensures the closed-music line checked at the end comes from closing, not
		// from the start of the level.
		output.Clear();
		Play("send ShopToggle OnClick");
		Run(20);
		Assert.True(Printed("GameMaster plays shopClose"));
		Assert.True(Printed("Music plays closedMusic"));
	}

	[Fact]
	public void GuestsComeInWhileOpenAndAskForASeat()
	{
		Load("level01");
		Run(20);
		// No guests appear during the first 20 s while the shop is still closed.
		Assert.Empty(Tagged("Client"));
		Play("send ShopToggle OnClick");
		Run(25);
		var guest = Tagged("Client")[0];
		var lobby = Master<ClientMaster>().lobbyTransform;
		// The guest only has to be within 0.1 units of one of the lobby points, not a particular
		// one.
		Assert.Contains(lobby, point => Vector3.Distance(point.position, guest.transform.position) < 0.1f);
		// The first queued job must be a seatClient job whose object01 is this exact guest object.
		var job = Master<JobQueue>().jobQueue[0].GetComponent<JobStone>();
		Assert.Equal(JobQueue.jobType.seatClient, job.type);
		Assert.Same(guest, job.object01);
	}

	[Fact]
	public void AWorkerLeadsTheGuestToAFreeChair()
	{
		Load("level01");
		var guest = OneGuest(0).GetComponent<ClientAI>();
		Hire(0);
		// The guest's NavMeshObstacle being enabled is used as the signal that it has stopped at
		// its seat.
		Assert.True(RunUntil(() => guest.GetComponent<NavMeshObstacle>().enabled, 120));
		var chair = guest.destinationSeat.transform.parent.GetComponent<ChairController>();
		// The chair holding the seat must be both reserved and taken, and the guest flagged
		// seated, all at once.
		Assert.True(chair.taken && chair.reserved && guest.seated);
		Assert.True(Vector3.Distance(guest.transform.position, guest.destinationSeat.transform.position) < 0.1f);
		Assert.Contains("Sit", guest.GetComponent<Animator>().triggers);
	}

	[Fact]
	public void ABeerGuestDrinksPaysAndLeaves()
	{
		Load("level01");
		var guest = OneGuest(0);
		// Cash is read before the visit because the guest object is destroyed when it leaves.
		int cash = guest.GetComponent<ClientAI>().cash;
		// Full energy keeps the bartender able to serve during the long wait below.
		Hire(0).GetComponent<EmployeeAI>().energy = 100;
		Assert.True(RunUntil(() => Printed("Health++"), 200));
		Assert.True(RunUntil(() => guest == null, 900));
		Assert.True(Printed("+ " + cash + " GOLD"));
		// Payment adds exactly the guest's cash to the 900 left after hiring, e.g. cash 15 gives
		// 915.
		Assert.Equal(900 + cash, Master<PurchaseCentral>().money);
		// Beer used is cash / 5 in integer division from a barrel of 20, e.g. cash 15 leaves 17
		// and cash 14 leaves 18.
		Assert.Equal(20 - cash / 5, Find<BarrelController>("Barrel").remaining);
		// After the guest leaves, no chair in the scene may still be marked taken.
		Assert.All(Tagged("Chair"), chair => Assert.False(chair.GetComponent<ChairController>().taken));
	}

	[Fact]
	public void APieGuestGetsABakedPie()
	{
		Load("level01");
		OneGuest(1);
		Hire(1);
		var fire = Find<OvenMother>("Oven").fireParticle;
		// The oven fire must come on while baking and be off again once the pie is served.
		Assert.True(RunUntil(() => fire.activeSelf, 200));
		Assert.True(RunUntil(() => Printed("Mana++"), 100));
		Assert.False(fire.activeSelf);
		// One pie consumes one pumpkin from 20.
		Assert.Equal(19, Find<PumpkinController>("Pumpkin").remaining);
		// All ovens must be released when the job finishes.
		Assert.All(Tagged("Oven"), oven => Assert.False(oven.GetComponent<OvenController>().reserved));
	}

	[Fact]
	public void ADroppedMugIsWashedOnceAndPutBack()
	{
		Load("level01");
		OneGuest(0);
		Hire(0);
		var mugs = Tagged("Mug").Select(m => m.GetComponent<MugController>()).ToArray();
		// A mug is marked forWash once the guest finishes; the test then follows that single mug.
		Assert.True(RunUntil(() => mugs.Any(m => m.forWash), 200));
		var mug = mugs.First(m => m.forWash);
		Assert.True(RunUntil(() => mug.ready && !mug.forWash, 300));
		// A returned mug is re-parented under its motherObj.
		Assert.Same(mug.motherObj.transform, mug.transform.parent);
		var jobs = Master<JobQueue>();
		// Across completed, pending and in-progress queues there must be exactly one washMug job
		// for this mug, so it is never queued twice.
		Assert.Single(jobs.completedQueue.Concat(jobs.jobQueue).Concat(jobs.midstQueue), j => j.GetComponent<JobStone>().type == JobQueue.jobType.washMug && j.GetComponent<JobStone>().object01 == mug.gameObject);
	}

	[Fact]
	public void AGuestLeavesDirtThatAWorkerSweeps()
	{
		Load("level01");
		OneGuest(0);
		float cameIn = Time.time;
		Assert.True(RunUntil(() => GameObject.Find("Dirt(Clone)") != null, 25));
		// Dirt must appear between 10 and 20.1 s after the guest arrives.
		Assert.InRange(Time.time - cameIn, 10, 20.1f);
		var dirt = GameObject.Find("Dirt(Clone)");
		// The broom position is recorded before sweeping so the test can require it to be put back
		// exactly.
		var broom = GameObject.Find("Broom").transform.position;
		Hire(0);
		Assert.True(RunUntil(() => !dirt.renderer.enabled, 200));
		Assert.True(RunUntil(() => Master<JobQueue>().completedQueue.Any(j => j.GetComponent<JobStone>().object01 == dirt), 60));
		Assert.Equal(broom, GameObject.Find("Broom").transform.position);
		// Exactly one cleanFloor job may reach the completed queue.
		Assert.Single(Master<JobQueue>().completedQueue, j => j.GetComponent<JobStone>().type == JobQueue.jobType.cleanFloor);
	}

	[Fact]
	public void TheClockRunsTheDay()
	{
		Load("level01");
		var timer = Master<Timer>();
		// A game speed of 3000 makes the clock pass hours within a few real seconds.
		timer.gameSpeed = 3000;
		var messages = Master<MessageMaster>().messageList;
		// Minutes are shown without zero padding, so one o'clock reads "1:0 PM".
		Assert.True(RunUntil(() => timer.mainTimer.text == "1:0 PM", 5));
		Assert.Equal(1.8f, timer.targetDirectional);
		Assert.True(RunUntil(() => timer.mainTimer.text == "6:1 PM", 7));
		Assert.Contains(messages, m => m.GetComponent<MessageBall>().baseText.StartsWith("We Have Zero Staff"));
		Assert.Contains(Master<JobQueue>().jobQueue, j => j.GetComponent<JobStone>().type == JobQueue.jobType.turnLightOn);
		// At 6:1 PM the daily financial message must not exist yet; it appears only once the clock
		// comes round to 1:1 PM.
		Assert.DoesNotContain(messages, m => m.GetComponent<MessageBall>().baseText.StartsWith("Daily Financial"));
		Assert.True(RunUntil(() => timer.mainTimer.text == "1:1 PM", 30));
		Assert.Contains(messages, m => m.GetComponent<MessageBall>().baseText.StartsWith("Daily Financial"));
		timer.gameSpeed = 60;
		// At speed 60, 2.1 s is enough for light intensity and sky brightness to settle on 1.8 and
		// 0.6 within three decimals.
		Run(2.1f);
		Assert.Equal(1.8f, timer.directionalLight.intensity, 3);
		Assert.Equal(0.6f, timer.sky.MasterIntensity, 3);
	}

	[Fact]
	public void AWorkerTurnsTheLightsOnAtNight()
	{
		Load("level01");
		var timer = Master<Timer>();
		var lights = Find<LightController>("LightSwitch");
		Hire(0);
		timer.gameSpeed = 3000;
		// The clock is sped up only to reach 6 PM, then slowed so the worker has time to walk to
		// the switch.
		Assert.True(RunUntil(() => timer.isPM && timer.hours == 6, 15));
		timer.gameSpeed = 60;
		Assert.True(RunUntil(() => lights.isOn, 60));
		Assert.True(lights.lightObj.gameObject.activeSelf && lights.flames.All(f => f.activeSelf));
		var copy = (GameObject)Object.Instantiate(lights.gameObject);
		// A clone of the switch object must keep isOn true.
		Assert.True(copy.GetComponent<LightController>().isOn);
	}

	[Fact]
	public void HiringMakesTheCandidatesWorker()
	{
		Load("level01");
		Run(0.1f);
		var candidate = GameObject.Find("Candidate1");
		Play("send Candidate1 UpdateHireConfirm");
		Assert.Equal("Mira Fenn", Text("ConfirmName"));
		Assert.Equal("Hiring Fee: 150gold", Text("ConfirmHiringFee"));
		Play("send ConfirmPanel HireNowButton");
		var cook = GameObject.Find("Cook(Clone)").GetComponent<EmployeeAI>();
		// The six worker fields are compared in one array comparison, element by element, so any
		// mismatch shows the whole set.
		Assert.Equal(new object[] { "Mira Fenn", 1, 30, 70, 90, 80 }, new object[] { cook.nameStr, cook.pos, cook.wageFee, cook.speed, cook.energy, cook.cooking });
		// The 150 fee brings the balance to 850.
		Assert.Equal(850, Master<PurchaseCentral>().money);
		Assert.Contains(cook.textMeshObj.GetComponent<TextMesh>().text, Master<EmploymentMaster>().employMessage);
		Assert.False(candidate.activeSelf);
		Run(1);
		Assert.True(Printed("GameMaster plays hiringVoice"));
	}

	[Fact]
	public void TheWorkerWindowSelectsPaysCarriesAndFires()
	{
		Load("level01");
		var worker = Hire(0);
		var ai = worker.GetComponent<EmployeeAI>();
		Play("send Bartender(Clone) OnMouseEnter");
		Run(0.2f);
		Assert.Equal(1.1f, worker.transform.localScale.x, 3);
		Play("press Fire1");
		Run(0.1f);
		Assert.Equal("Bram Oakes", Text("WorkerName"));
		Assert.Equal("Wage: 20 GOLD", Text("WageLabel"));
		Assert.True(Find<TweenAlpha>("WorkerWindow").factor > 0);
		Play("send GameMaster BonusPay");
		// Bonus pay costs 10 gold from 900 and raises morale to 110.
		Assert.Equal(890, Master<PurchaseCentral>().money);
		Assert.Equal(110, ai.morale);
		// The mouse is placed at the centre of the 1280 by 720 screen so the carried worker's
		// position is predictable.
		Input.mousePosition = new Vector3(640, 360, 0);
		Play("send GameMaster PickUpNow");
		Run(0.1f);
		// While carried the worker is held at height 4; dropping it returns it to the floor and
		// re-enables its NavMeshAgent.
		Assert.Equal(4, worker.transform.position.y);
		Play("press Fire1");
		Run(1.5f);
		Assert.True(worker.GetComponent<NavMeshAgent>().enabled);
		Assert.Equal(0, worker.transform.position.y);
		ai.energy = 100;
		OneGuest(0);
		Assert.True(RunUntil(() => Printed("Health++"), 200));
		// Firing waits until no guests, no dirty mugs and no job remain, so the worker is idle
		// when dismissed.
		Assert.True(RunUntil(() => Tagged("Client").Length == 0 && Tagged("Mug").All(m => !m.GetComponent<MugController>().forWash) && !ai.haveJob, 600));
		Play("send GameMaster FireWorkerNow");
		Assert.True(ai.isLeaving);
		// Firing clears the current selection at once, before the worker has walked off.
		Assert.Null(Master<EmploymentMaster>().currentSelectedWorker);
		Assert.True(RunUntil(() => worker == null, 60));
	}

	[Fact]
	public void ATiredWorkerAsksForARaise()
	{
		Load("level01");
		var ai = Hire(0).GetComponent<EmployeeAI>();
		// Full tiredness together with morale 31 is what makes the worker raise a demand within 2
		// s.
		ai.tiredness = 100;
		ai.morale = 31;
		Run(2);
		Assert.False(ai.noDemand);
		Play("send BlueMessage(Clone) OnClickMessage");
		Assert.StartsWith("Wage Negotiation", Text("MessageText"));
		Play("send MessagePanel OnClickYes");
		// Accepting sets the new wage somewhere from 35 to 64 and lifts morale above 95.
		Assert.InRange(ai.wageFee, 35, 64);
		Assert.True(ai.morale > 95);
		Assert.True(ai.noDemand);
	}

	[Fact]
	public void BuyingTakesThePriceOrRefuses()
	{
		Load("level01");
		Play("send BuyChair PurchaseNow");
		var bought = GameObject.Find("ChairForSale(Clone)");
		Assert.Equal(GameObject.Find("SpawnPoint").transform.position, bought.transform.position);
		// A successful purchase leaves 900 and places the chair at SpawnPoint.
		Assert.Equal(900, Master<PurchaseCentral>().money);
		Run(2);
		Assert.True(Printed("BuyChair plays cashIn") && Printed("GameMaster plays purchaseVoice"));
		Assert.Equal("900 GOLD", Master<PurchaseCentral>().moneyLabel01.text);
		Master<PurchaseCentral>().money = 99;
		Play("send BuyChair PurchaseNow");
		Run(2);
		// With only 99 gold, the second purchase must not create another chair.
		Assert.Single(GameObject.FindGameObjectsWithTag("Chair"), chair => chair.name == "ChairForSale(Clone)");
		Assert.True(Printed("BuyChair plays rejectBuy") && Printed("GameMaster plays moneyShortVoice"));
		Assert.Equal(99, Master<PurchaseCentral>().money);
	}

	[Fact]
	public void FurnitureIsCarriedTurnedAndPutDown()
	{
		Load("level01");
		var chair = GameObject.Find("Chair0");
		Input.mousePosition = new Vector3(640, 360, 0);
		Play("send Chair0 OnMouseDown");
		Run(0.5f);
		Assert.Same(chair, Master<PurchaseCentral>().currentInstantiated);
		// With the mouse at screen centre, picking up the chair lifts it to (0, 0.5, -4) and turns
		// its collider off.
		Assert.Equal(new Vector3(0, 0.5f, -4), chair.transform.position);
		Assert.False(chair.collider.enabled);
		Play("press Fire2");
		Assert.Equal(45, chair.transform.eulerAngles.y, 1);
		// A click straight after pickup must not place the chair; only the click after a further
		// second does.
		Play("press Fire1");
		Assert.Same(chair, Master<PurchaseCentral>().currentInstantiated);
		Run(1);
		Play("press Fire1");
		Assert.Null(Master<PurchaseCentral>().currentInstantiated);
		Assert.True(chair.collider.enabled);
		// A chair pushed below the floor to y -11 is returned to SpawnPoint on the next frames.
		chair.transform.position = new Vector3(0, -11, 0);
		Run(0.1f);
		Assert.Equal(GameObject.Find("SpawnPoint").transform.position, chair.transform.position);
	}

	[Fact]
	public void ResearchGainsLevelsAndCostsMoney()
	{
		Load("level01");
		Play("send ResearchSlot0 ToggleResearch");
		var research = Master<ResearchMaster>();
		Assert.True(research.turnedOn[0]);
		Assert.Equal(research.enabledColor, Find<UISprite>("ResearchOverlay0").color);
		Run(45);
		Assert.Equal(1, research.levels[0]);
		// About 45 s of research leaves the balance between 977 and 978.5.
		Assert.InRange(Master<PurchaseCentral>().money, 977, 978.5f);
		Play("send ResearchSlot0 UpdatePanel");
		Assert.Equal("1", Text("ResearchLevel0"));
		// The slider shows the partial progress toward the next level, between 0.1 and 0.15.
		Assert.InRange(Find<UISlider>("ResearchProgress0").value, 0.1f, 0.15f);
		Assert.True(Printed("ResearchSlot0 plays beginResearch") && Printed("GameMaster plays researchVoice"));
		Play("send ResearchSlot0 ToggleResearch");
		Assert.Equal(research.disabledColor, Find<UISprite>("ResearchOverlay0").color);
	}

	[Fact]
	public void IntroMessagesSlideInOpenAndClose()
	{
		Load("level01");
		Run(6.1f);
		var messages = Master<MessageMaster>().messageList;
		// Three intro messages arrive by 6.1 s in this fixed red, green, red order.
		Assert.Equal(new[] { "RedMessage(Clone)", "GreenMessage(Clone)", "RedMessage(Clone)" }, messages.Select(m => m.name));
		Run(10);
		// Settled messages are spaced 45 apart: 0, 45 and 90.
		Assert.Equal(new float[] { 0, 45, 90 }, messages.Select(m => m.transform.localPosition.x));
		var first = messages[0];
		Play("send RedMessage(Clone) OnClickMessage");
		Assert.StartsWith("Welcome, innkeeper!", Text("MessageText"));
		Run(1);
		Assert.True(Find<TweenPosition>("MessagePanel").factor > 0);
		Play("send MessagePanel OnClickClose");
		Run(6);
		Assert.DoesNotContain(first, messages);
		// Closing the first message removes it, and the rest slide down to 0 and 45.
		Assert.Equal(new float[] { 0, 45 }, messages.Select(m => m.transform.localPosition.x));
		Master<MessageMaster>().AddBlueMessageEnchantTiredness();
		Play("send BlueMessage(Clone) OnClickMessage", "send MessagePanel OnClickClose");
		Run(3.2f);
		// A blue message that is opened and closed is removed again, leaving the count at 2.
		Assert.Equal(2, messages.Count);
	}

	[Fact]
	public void AnInvestmentComesEveryFiveMinutes()
	{
		Load("level01");
		// No investment event exists at 305 s; one appears by 307 s.
		Run(305);
		Assert.Null(GameObject.Find("EventStone(Clone)"));
		Run(2);
		var stone = GameObject.Find("EventStone(Clone)");
		Play("send BlueMessage(Clone) OnClickMessage");
		Assert.StartsWith("Investment Opportunity", Text("MessageText"));
		Play("send MessagePanel OnClickYes");
		// Exactly one of Win and Lose may be printed.
		Assert.True(Printed("Win") ^ Printed("Lose"));
		// A win must leave at least 2000 gold and a loss at most 1000.
		Assert.True(Printed("Win") ? Master<PurchaseCentral>().money >= 2000 : Master<PurchaseCentral>().money <= 1000);
		Run(4.1f);
		// The event stone is destroyed within 4.1 s of answering.
		Assert.True(stone == null);
	}

	[Fact]
	public void HappyGuestsBringAJobOfferForTheNextLevel()
	{
		Load("level01");
		// Creating and then destroying a guest is enough to produce the job offer after 61 s.
		var guest = Object.Instantiate(Master<ClientMaster>().clientTypes[0]);
		Object.Destroy(guest);
		Run(61);
		Play("send BlueMessage(Clone) OnClickMessage");
		Assert.StartsWith("Job Offer", Text("MessageText"));
		Play("send MessagePanel OnClickYes");
		Run(0.1f);
		// Accepting first goes through the Loading scene, carrying 5000 money, and reaches level02
		// after 2.1 s.
		Assert.Equal("Loading", Application.loadedLevelName);
		Assert.Equal(5000, GameObject.FindGameObjectWithTag("LevelLoader").GetComponent<LevelLoader>().currentMoney);
		Run(2.1f);
		Assert.Equal("level02", Application.loadedLevelName);
	}

	[Fact]
	public void TheCameraMovesSnapsAndZooms()
	{
		Load("level01");
		var rig = GameObject.Find("CameraRig").transform;
		var cam = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera>();
		Play("axis Horizontal 1");
		Run(1);
		Play("axis Horizontal 0");
		// One second of full horizontal input moves the rig to x 10 to one decimal place.
		Assert.Equal(10, rig.position.x, 1);
		Play("press SnapToLoadingBay");
		Run(0.5f);
		Assert.Equal(GameObject.Find("LoadingBayView").transform.position, rig.position);
		Play("press SnapToLobby");
		Run(0.5f);
		Assert.Equal(GameObject.Find("LobbyView").transform.position, rig.position);
		Play("axis Mouse ScrollWheel 1");
		Run(0.5f);
		// Scrolling narrows the field of view to 20, which then drifts back: about 25 after 5 s
		// and exactly 30 after 11 s.
		Assert.Equal(20, cam.fieldOfView);
		Play("axis Mouse ScrollWheel 0");
		Run(5);
		Assert.Equal(25, cam.fieldOfView, 0);
		Run(6);
		Assert.Equal(30, cam.fieldOfView);
	}

	[Fact]
	public void OnePanelAtATimeAndTutorialSteps()
	{
		Load("level01");
		var panels = Master<PanelChecker>();
		Play("send GameMaster ShowResearch", "send GameMaster ShowPurchase");
		// Opening purchase while research is open closes research, whose tween runs to hide it.
		Assert.True(panels.purchase && !panels.research && !panels.employment);
		Assert.True(panels.researchPanel.GetComponent<TweenPosition>().enabled);
		Play("send GameMaster ShowPurchase");
		// Showing purchase again toggles it closed, leaving no panel open.
		Assert.False(panels.purchase || panels.research || panels.employment);
		var tutorial = Find<TutorialMaster>("Tutorial");
		Play("send Tutorial ShowExt");
		Assert.True(tutorial.externalCont.activeSelf);
		Play("send Tutorial ShowNextTut", "send Tutorial ShowExt", "send Tutorial ShowNextTut");
		// Advancing the tutorial hides the external container and enables only the first two step
		// fades.
		Assert.False(tutorial.externalCont.activeSelf);
		Assert.True(Find<TweenAlpha>("TutorialStep0").enabled && Find<TweenAlpha>("TutorialStep1").enabled);
		Assert.False(Find<TweenAlpha>("TutorialStep2").enabled);
		Play("send Tutorial SkipTut", "send Tutorial ShowExt");
		// After skipping, ShowExt no longer brings the container back.
		Assert.False(tutorial.externalCont.activeSelf);
	}

	[Fact]
	public void ThoughtsFadeAndHoversShowWhatIsLeft()
	{
		Load("level01");
		Play("send Barrel OnMouseEnter", "send Pumpkin OnMouseEnter");
		var thought = Find<TextMesh>("BarrelText");
		// Hover thoughts show how many units are left, 20 for both the barrel and the pumpkin at
		// the start.
		Assert.Equal("20", thought.text);
		Assert.Equal("20", Find<TextMesh>("PumpkinText").text);
		Run(1);
		Assert.True(thought.color.a > 0.9f);
		var toCamera = GameObject.FindGameObjectWithTag("MainCamera").transform.position - thought.transform.position;
		// The text's forward axis must point away from the camera on the horizontal plane so it
		// reads correctly.
		Assert.True(Vector3.Dot(thought.transform.forward, new Vector3(toCamera.x, 0, toCamera.z)) < 0);
		Run(6);
		// After 7 s the thought has fully faded, and leaving the hover deactivates it.
		Assert.True(thought.color.a <= 0);
		Play("send Barrel OnMouseExit");
		Assert.False(thought.gameObject.activeSelf);
	}
}
