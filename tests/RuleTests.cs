/*
 * Checks the game's rules case by case: launcher preferences read back, an unknown AA value, a
 * loader that survives a failed load, money, wages and reports, investments, guests, the job
 * queues, ovens, research costs, input blocked by panels, chair readiness, the frame-rate readout
 * and losing mini-game outcomes. Tests set fields directly, a private one through reflection, call
 * game methods themselves and step the loop with RunUntil where timing is not fixed.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class RuleTests : Game
{
	[Fact]
	public void LauncherShowsSavedValuesAndIgnoresAnUnknownAA()
	{
		Load("Launcher");
		Run(0.1f);
		// From the defaults this leaves AA 2, shadow off, vsync at its second step and AO off;
		// three resolution presses go all the way round to 1280 X 720.
		Play("send Launcher ChangeAASetting", "send Launcher ChangeShadowSetting", "send Launcher ChangeVSyncSetting", "send Launcher ChangeVSyncSetting", "send Launcher AO");
		for (int i = 0; i < 3; i++) Play("send Launcher ChangeResolutionSetting");
		Assert.Equal("1280 X 720", Text("ResolutionLabel"));
		// Reloading the launcher must show the saved values, not the defaults.
		Load("Launcher");
		Run(0.1f);
		Assert.Equal(new[] { "MSAA 2X", "OFF", "2ND FRAME", "OFF", "ON" }, new[] { Text("AALabel"), Text("ShadowLabel"), Text("VSyncLabel"), Text("AOLabel"), Text("SSAOLabel") });
		PlayerPrefs.SetInt("AA", 1);
		Load("Launcher");
		Run(0.1f);
		Assert.Equal("FXAA", Text("AALabel"));
		PlayerPrefs.SetInt("AA", 0);
		Load("Launcher");
		Run(0.1f);
		Assert.Equal("OFF", Text("AALabel"));
		PlayerPrefs.SetInt("AA", 3);
		Load("Launcher");
		Run(0.1f);
		Play("send Launcher ChangeAASetting");
		// An AA of 3 is none of the values in the cycle, so a press keeps both the MSAA 3X label
		// and the stored 3.
		Assert.Equal("MSAA 3X", Text("AALabel"));
		Assert.Equal(3, PlayerPrefs.GetInt("AA"));
	}

	[Fact]
	public void LoaderForTheTestSceneStays()
	{
		Load("MainMenu");
		var loader = GameObject.FindGameObjectWithTag("LevelLoader");
		loader.GetComponent<LevelLoader>().loadTestLevel = true;
		Load("Loading");
		Run(2.1f);
		Assert.True(Printed("scene testScene is not held"));
		// The loop returns before destroying anything when a scene is missing, so the loader is
		// still there after the failed load.
		Assert.True(loader != null);
	}

	[Fact]
	public void MoneyRulesForBonusWagesAndLabels()
	{
		Load("level01");
		var purchase = Master<PurchaseCentral>();
		var employment = Master<EmploymentMaster>();
		var messages = Master<MessageMaster>().messageList;
		Play("send GameMaster FireWorkerNow");
		// With no worker selected, firing plays no voice.
		Assert.False(Printed("firingVoice"));
		employment.PayWage();
		Assert.StartsWith("We Have Zero Staff", messages.Last().GetComponent<MessageBall>().baseText);
		var worker = Hire(0).GetComponent<EmployeeAI>();
		employment.PayWage();
		Assert.Contains("You've paid 20 GOLD for the 1 employees", messages.Last().GetComponent<MessageBall>().baseText);
		// 880 is 120 below the 1000 the level holds when nothing is spent, 20 of it the wage just
		// paid.
		Assert.Equal(880, purchase.money);
		employment.currentSelectedWorker = worker.gameObject;
		purchase.money = 9;
		Play("send GameMaster BonusPay");
		// Money of 9 is too little for a bonus, so money and morale stay unchanged and the
		// shortage voice follows within 2 s.
		Assert.Equal(9, purchase.money);
		Assert.Equal(100, worker.morale);
		Run(2);
		Assert.True(Printed("GameMaster plays moneyShortVoice"));
		purchase.money = -5;
		Run(0.1f);
		// The label and its colour refresh only as the loop runs, hence the 0.1 s run before
		// reading them.
		Assert.Equal("-5 GOLD", purchase.moneyLabel01.text);
		Assert.Equal(purchase.negMoneyColor, purchase.moneyLabel01.color);
	}

	[Fact]
	public void DecliningARaiseSendsTheWorkerAway()
	{
		Load("level01");
		var worker = Hire(0);
		worker.GetComponent<EmployeeAI>().MakeDemand();
		Play("send BlueMessage(Clone) OnClickMessage", "send MessagePanel OnClickNo");
		Assert.True(worker.GetComponent<EmployeeAI>().isLeaving);
		// Once isLeaving is set, the worker object must be destroyed within 60 s.
		Assert.True(RunUntil(() => worker == null, 60));
	}

	[Fact]
	public void DailyReportBandsMeetAtTheirEdges()
	{
		Load("level01");
		var purchase = Master<PurchaseCentral>();
		var messages = Master<MessageMaster>().messageList;
		purchase.DailyReport();
		// The first report, with nothing changed yet, adds no message.
		Assert.Empty(messages);
		var bands = new[] {
			new { change = 300f, text = "This isn't too bad" },
			new { change = 299f, text = "room for improvement" },
			new { change = 1200f, text = "too much money" },
			new { change = 0f, text = "haven't made any gold" },
			new { change = -300f, text = "isn't a big deal" },
			new { change = -299f, text = "Let's not get too worried" },
			new { change = -1200f, text = "this is not good" } };
		// Each band's amount is added just before its report, so the bands are met at their edges,
		// 300 against 299 and -300 against -299, besides a large gain, no change and a large loss.
		foreach (var band in bands)
		{
			purchase.money += band.change;
			purchase.DailyReport();
			Assert.Contains(band.text, messages.Last().GetComponent<MessageBall>().baseText);
		}
		Assert.Equal(bands.Length, messages.Count);
	}

	[Fact]
	public void AnInvestmentIsWonOrLostByItsChance()
	{
		Load("level01");
		var purchase = Master<PurchaseCentral>();
		var chance = typeof(EventStone).GetField("probability", BindingFlags.NonPublic | BindingFlags.Instance);
		var stone = ((GameObject)Object.Instantiate(Master<TimedMessageMaker>().eventStone[0])).GetComponent<EventStone>();
		// The private probability is forced to 99 to make the investment win and to -1 to make it
		// lose.
		chance.SetValue(stone, 99);
		stone.DoInvestment();
		Assert.True(Printed("Win"));
		Assert.True(purchase.money >= 2000);
		float won = purchase.money;
		stone = ((GameObject)Object.Instantiate(Master<TimedMessageMaker>().eventStone[0])).GetComponent<EventStone>();
		chance.SetValue(stone, -1);
		stone.DoInvestment();
		Assert.True(Printed("Lose"));
		Assert.True(purchase.money <= won);
	}

	[Fact]
	public void GuestsOrderWhileTheCashLastsThenPayAndLeave()
	{
		Load("level01");
		var guest = ((GameObject)Object.Instantiate(Master<ClientMaster>().clientTypes[0])).GetComponent<ClientAI>();
		var jobs = Master<JobQueue>().jobQueue;
		guest.cash = 10;
		guest.seated = true;
		// Run(10.1f) ends at 10.1 s; the later runs end at 10.2, 18.1 and 18.3 s, so the guest
		// must stand up between 18.1 and 18.3 s.
		Run(10.1f);
		Assert.Equal(1, guest.beersOrdered);
		Assert.Equal(JobQueue.jobType.fetchDrink, jobs.Last().GetComponent<JobStone>().type);
		// Setting orderedNothing makes the guest order again on the next steps, once more at first
		// and not at all the second time.
		guest.orderedNothing = true;
		Run(0.1f);
		Assert.Equal(2, guest.beersOrdered);
		guest.orderedNothing = true;
		Run(7.9f);
		Assert.False(guest.standing);
		Run(0.2f);
		Assert.True(guest.standing);
		Assert.Equal(2, guest.beersOrdered);
		// 1010 is the 1000 the level starts with plus all 10 of the guest's cash.
		Assert.Equal(1010, Master<PurchaseCentral>().money);
		Assert.Equal("+ 10 GOLD", guest.textMeshObj.GetComponent<TextMesh>().text);
	}

	[Fact]
	public void JobsAreHandedBackWhenNothingIsFree()
	{
		Load("level01");
		// With every chair reserved, every mug taken and no pumpkin left, no job can be carried
		// out.
		foreach (var chair in Tagged("Chair")) chair.GetComponent<ChairController>().reserved = true;
		foreach (var each in Tagged("Mug")) each.GetComponent<MugController>().taken = true;
		Find<PumpkinController>("Pumpkin").actuallyRemaining = 0;
		OneGuest(0);
		Run(0.1f);
		Hire(0);
		var jobs = Master<JobQueue>();
		var seat = jobs.jobQueue[0];
		// The seat job is the first in the queue and must be handed back to the priority queue.
		Assert.True(RunUntil(() => jobs.priorityQueue.Contains(seat), 60));
		foreach (var type in new[] { JobQueue.jobType.fetchDrink, JobQueue.jobType.cookFood })
		{
			jobs.AddJob(type, GameObject.Find("Barrel"));
			var stone = jobs.jobQueue.Last();
			Assert.True(RunUntil(() => jobs.priorityQueue.Contains(stone), 60));
			var job = stone.GetComponent<JobStone>();
			// A handed-back job must come back cleared: no subject, no phase begun or done and no
			// pit stop.
			Assert.True(job.subject == null && !job.phase01 && !job.phase01Done && job.pitStop01 == null);
		}
		// A mug taken up when no barrel has beer, and a pie made when every oven is reserved, are
		// given back with their jobs.
		var mug = Tagged("Mug")[0].GetComponent<MugController>();
		mug.taken = false;
		Find<BarrelController>("Barrel").actuallyRemaining = 0;
		// The mug must first leave its holder and then come back ready and untaken, since no
		// barrel has beer.
		Assert.True(RunUntil(() => mug.transform.parent != mug.motherObj.transform, 60));
		Assert.True(RunUntil(() => mug.transform.parent == mug.motherObj.transform && mug.ready && !mug.taken, 60));
		mug.taken = true;
		foreach (var oven in Tagged("Oven")) oven.GetComponent<OvenController>().reserved = true;
		var pumpkin = Find<PumpkinController>("Pumpkin");
		pumpkin.actuallyRemaining = 20;
		Assert.True(RunUntil(() => GameObject.Find("Pie(Clone)") != null, 60));
		Assert.True(RunUntil(() => GameObject.Find("Pie(Clone)") == null, 60));
		// The pie is made and removed again, and both pumpkin counts are back at 20.
		Assert.True(pumpkin.remaining == 20 && pumpkin.actuallyRemaining == 20);
	}

	[Fact]
	public void FiringACookFreesTheOvenOnlyWhileItHoldsIt()
	{
		// The first pass fires the cook while the pie bakes, the second after the pie is out.
		foreach (bool pieIsOut in new[] { false, true })
		{
			Load("level01");
			OneGuest(1);
			var cook = Hire(1).GetComponent<EmployeeAI>();
			var fire = Find<OvenMother>("Oven").fireParticle;
			// The fire shows that the cook's pie is baking, and exactly one oven is then reserved.
			Assert.True(RunUntil(() => fire.activeSelf, 200));
			var oven = Tagged("Oven").Select(each => each.GetComponent<OvenController>()).Single(each => each.reserved);
			if (pieIsOut)
			{
				// Once the pie is out the oven is free, and a hold that another cook takes stays.
				Assert.True(RunUntil(() => !fire.activeSelf, 100));
				Assert.False(oven.reserved);
				// The test reserves the freed oven itself, as another cook would, and firing must
				// not clear that hold.
				oven.reserved = true;
			}
			cook.ExitNow();
			Assert.Equal(pieIsOut, oven.reserved);
		}
	}

	[Fact]
	public void APriorityJobComesAfterThreeNormalOnes()
	{
		Load("level01");
		var jobs = Master<JobQueue>();
		var lever = GameObject.Find("LightSwitch");
		// A cleanTable job on the light switch is not queued and makes no job stone.
		jobs.AddJob(JobQueue.jobType.cleanTable, lever);
		Assert.Empty(jobs.jobQueue);
		Assert.Null(GameObject.Find("JobStone(Clone)"));
		for (int i = 0; i < 4; i++) jobs.AddJob(JobQueue.jobType.turnLightOn, lever);
		jobs.AddJob(JobQueue.jobType.turnLightOff, lever);
		var priority = jobs.jobQueue.Last();
		jobs.jobQueue.Remove(priority);
		// The turnLightOff job is moved to the priority queue by hand, behind four normal jobs.
		jobs.priorityQueue.Add(priority);
		Hire(0);
		Assert.True(RunUntil(() => jobs.completedQueue.Count == 5, 120));
		// Index 3 means three normal jobs were done before the priority one.
		Assert.Equal(3, jobs.completedQueue.IndexOf(priority));
	}

	[Fact]
	public void ResearchCostsOnlyWhileASlotRuns()
	{
		Load("level01");
		Run(10);
		// With no slot running, 10 s cost nothing from the 1000 start.
		Assert.Equal(1000, Master<PurchaseCentral>().money);
		Play("send ResearchSlot2 ToggleResearch");
		Run(10);
		Assert.InRange(Master<PurchaseCentral>().money, 994.9f, 995.1f);
		// Ten seconds with slot 2 running cost about 5 gold and give 25 progress.
		Assert.Equal(25, Master<ResearchMaster>().progress[2], 0);
	}

	[Fact]
	public void ClicksAndPickUpsWaitForClosedPanelsAndShop()
	{
		Load("level01");
		Hire(0);
		Play("send GameMaster ShowResearch", "send Bartender(Clone) OnMouseEnter", "press Fire1", "send Chair0 OnMouseDown");
		// While the research panel is shown, a hover and click on the bartender select nobody and
		// a chair click places nothing.
		Assert.Null(Master<EmploymentMaster>().currentSelectedWorker);
		Assert.Null(Master<PurchaseCentral>().currentInstantiated);
		Play("send GameMaster ShowResearch", "send ShopToggle OnClick", "send Chair0 OnMouseDown");
		// After the second ShowResearch and the ShopToggle click, a chair click must still place
		// nothing.
		Assert.Null(Master<PurchaseCentral>().currentInstantiated);
	}

	[Fact]
	public void AChairOffTheFloorIsNotReady()
	{
		Load("level01");
		var chair = GameObject.Find("Chair0");
		chair.transform.position += new Vector3(0, 1, 0);
		// Raised one unit, the chair is not ready after 8.1 s; put back, it is ready 8 s later.
		Run(8.1f);
		Assert.False(chair.GetComponent<ChairController>().ready);
		chair.transform.position -= new Vector3(0, 1, 0);
		Run(8);
		Assert.True(chair.GetComponent<ChairController>().ready);
	}

	[Fact]
	public void TheFireBurnsUntilEveryPieIsOut()
	{
		Load("level01");
		var mother = Find<OvenMother>("Oven");
		mother.oven01.DroppedToOven();
		mother.oven02.DroppedToOven();
		mother.oven01.PickedUpFromOven();
		// With one pie still in, the fire keeps burning; it goes out only after the second pie is
		// taken out.
		Assert.True(mother.fireParticle.activeSelf);
		mother.oven02.PickedUpFromOven();
		Assert.False(mother.fireParticle.activeSelf);
	}

	[Fact]
	public void FrameRateColoursItsReadout()
	{
		Load("level01");
		Play("press F9");
		Time.timeScale = 0.5f;
		Run(1);
		// Each readout is 50 times timeScale: 0.5 gives 25.00 in ff00ff and 0.1 gives 5.00 in
		// ff0000.
		Assert.Equal("[ff00ff]25.00 FPS", Text("FPSLabel"));
		Time.timeScale = 0.1f;
		Run(1);
		Assert.Equal("[ff0000]5.00 FPS", Text("FPSLabel"));
	}

	[Fact]
	public void CountingOneShortLoses()
	{
		Load("miniGameCount");
		var game = Find<CountGameMaster>("CountMaster");
		Run(3.1f);
		// Unlike the winning test there is no first press, so only targetCount - 1 presses are
		// made.
		for (int i = 1; i < game.targetCount; i++) Play("press Space");
		Assert.True(RunUntil(() => Printed("CountMaster plays lose"), 200));
		Assert.False(Printed("CountMaster plays win"));
	}

	[Fact]
	public void AnyOtherCardLoses()
	{
		Load("miniGameCard");
		Assert.True(RunUntil(() => Printed("Where is the barrel?"), 60));
		Run(0.1f);
		// Card0 is clicked without a hover, Card2 is hovered and clicked, and a later Card1 click
		// must not turn the loss into a win.
		Play("send Card0 OnMouseDown", "send Card2 OnMouseEnter", "send Card2 OnMouseDown", "send Card1 OnMouseEnter", "send Card1 OnMouseDown");
		Run(2.1f);
		Assert.Equal("Better luck next time.", Find<TextMesh>("Message").text);
		Assert.False(Printed("CardGame plays reward"));
	}
}
