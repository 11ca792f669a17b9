// The three mini games' scenes: axe throwing, counting and the Yabawe card game.
using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// Builds the axe-throwing scene. The camera comes first so that CharacterMove can take it as
	/// its cam. The player carries a Hand child that holds ten axes. The power bar, label and
	/// proceed button are wired into the same CharacterMove, and a spinning target reports hits
	/// through the message text that the announcer also uses.
	/// </summary>
	static void AxeGame()
	{
		var cam = Camera(0, 1.6f, -1);
		var player = Make("Player", 0, 1, 0);
		player.AddComponent<CharacterController>();
		var move = player.AddComponent<CharacterMove>();
		move.cam = cam;
		var hand = Make("Hand", 0.4f, 1.2f, 0.3f, player.transform);
		// CharacterMove receives exactly ten axe slots, and the loop below fills every one. A
		// change to the count must change the array size and the loop bound together.
		move.axeObj = new Transform[10];
		for (int i = 0; i < 10; i++)
		{
			// Only Axe0 sits at hand height (y 1.2). Axe1 to Axe9 sit lower, at y 0.9. Make sets
			// the parent before the world position, so each axe lands at these world coordinates
			// whatever the Hand's own placement.
			var axe = Make("Axe" + i, 0.4f, i == 0 ? 1.2f : 0.9f, 0.3f, hand.transform, "Axe");
			// The axe's collider is a trigger and its Rigidbody is kinematic, so the axe registers
			// contacts without being pushed by physics.
			axe.AddComponent<Collider>().isTrigger = true;
			axe.AddComponent<Rigidbody>().isKinematic = true;
			Sound(axe);
			var axeSounds = axe.AddComponent<AxeController>();
			axeSounds.swingSound = Clip("swing", 0.5f);
			axeSounds.woodSound = Clip("wood", 0.5f);
			// The draw tween starts 0.3 below its resting point and lasts half a second. The Tween
			// helper leaves it disabled until something plays it.
			var draw = Tween<TweenPosition>(axe);
			draw.from = new Vector3(0, -0.3f, 0);
			draw.duration = 0.5f;
			move.axeObj[i] = axe.transform;
		}
		move.showButton = Fader("ProceedButton");
		move.axeLabel = Label("AxeLabel");
		var bar = Make("PowerBar");
		move.axePower = bar.AddComponent<UIProgressBar>();
		// The power bar's fade tween is added disabled, like every tween built through the Tween
		// helper.
		Tween<TweenAlpha>(bar);
		// One message object is shared by OnAxeHit and GameAnnouncer, so hit feedback and the
		// welcome text appear in the same place.
		var message = Text("Message", 0, 2, 5).gameObject;
		message.AddComponent<MessageText>();
		var target = Make("Target", 0, 1.5f, 10);
		target.AddComponent<Collider>();
		Sound(target, Clip("targetHit"));
		// The target's rotation tween turns it 180 degrees about z. When it finishes, it calls
		// OnFinish on the target itself.
		var spin = Tween<TweenRotation>(target);
		spin.to = new Vector3(0, 0, 180);
		spin.eventReceiver = target;
		spin.callWhenFinished = "OnFinish";
		var hit = target.AddComponent<OnAxeHit>();
		hit.textMessage = message;
		hit.particle = Make("HitParticle");
		hit.particle.AddComponent<ParticleSystem>();
		var announcer = Make("Announcer").AddComponent<GameAnnouncer>();
		announcer.textMessage = message;
		announcer.text = "Welcome to axe throwing! Hold to charge, release to throw.";
	}

	/// <summary>
	/// Builds the counting scene. The camera is not stored anywhere, but it is reachable through
	/// its MainCamera tag. Every sound, the shutter light, the minion templates, the spawn points
	/// and the UI faders hang off the one CountGameMaster.
	/// </summary>
	static void CountGame()
	{
		Camera(0, 8, -12);
		var master = Make("CountMaster");
		Sound(master);
		var count = master.AddComponent<CountGameMaster>();
		count.shutterSound = Clip("shutter", 0.3f);
		count.lose = Clip("lose", 2f);
		count.win = Clip("win", 2f);
		count.metalPong = Clips("pong", 2);
		count.shutterLight = Make("ShutterLight", 0, 5, 0);
		// The shutter light starts switched off.
		count.shutterLight.AddComponent<Light>().enabled = false;
		count.shutterLight.AddComponent<ShutterController>();
		count.messageText = Text("Message", 0, 3, 0).gameObject;
		count.messageText.AddComponent<MessageText>();
		count.minions = new GameObject[4];
		// The four minion templates and the standing minion are registered with PlayerLoop as
		// prefabs instead of being left as ordinary scene objects.
		for (int i = 0; i < 4; i++) count.minions[i] = Prefab(Make("Minion" + i));
		count.standingMinion = Prefab(Make("StandingMinion"));
		count.nextStageButton = Fader("ProceedButton");
		count.convictionPos = Make("ConvictionPos", 20, 0, 4.5f).transform;
		count.spawnPoint = new Transform[6];
		// There are six spawn points at x = -10, spaced two apart along z. The formula -5 + 2i
		// gives z values of -5, -3, -1, 1, 3 and 5.
		for (int i = 0; i < 6; i++) count.spawnPoint[i] = Make("SpawnPoint" + i, -10, 0, -5 + 2 * i).transform;
		count.spaceLabel = Fader("SpaceLabel");
	}

	/// <summary>
	/// Builds the card scene. Three cards, each with a matching slot at the same spot, report
	/// mouse-over to one CardGameController. A horse helper is pointed at two of the cards, and the
	/// camera slide calls back to the game object when it finishes.
	/// </summary>
	static void CardGame()
	{
		var game = Make("CardGame");
		Sound(game, Clip("cardIntro", 2f));
		var cards = game.AddComponent<CardGameController>();
		cards.putCardDown = Clip("putCardDown", 0.5f);
		cards.flipCard = Clip("flipCard", 0.5f);
		cards.shuffleSound = Clip("shuffle", 0.3f);
		cards.rewardSound = Clip("reward", 2f);
		cards.lossSound = Clip("loss", 2f);
		cards.cards = new Transform[3];
		cards.cardPosition = new Transform[3];
		for (int i = 0; i < 3; i++)
		{
			var card = Make("Card" + i, 1.5f * i - 1.5f, 0, 0);
			card.AddComponent<Collider>();
			Tween<TweenRotation>(card).to = new Vector3(0, 0, 180);
			var lift = Tween<TweenPosition>(card);
			// The lift tween's start is read after Make has placed the card, so it begins at the
			// card's own spot. Card2, for example, rises from (1.5, 0, 0) to (1.5, 0.5, 0).
			lift.from = card.transform.localPosition;
			lift.to = lift.from + new Vector3(0, 0.5f, 0);
			card.AddComponent<OnMouseOverCard>().cardGameController = cards;
			cards.cards[i] = card.transform;
			cards.cardPosition[i] = Make("CardSlot" + i, 1.5f * i - 1.5f, 0, 0).transform;
		}
		// The phase array holds four flags, and a new bool array starts with all of them false.
		cards.phase = new bool[4];
		cards.levelObj = Make("Level", 0, 0, 2);
		Tween<TweenRotation>(cards.levelObj).to = new Vector3(0, 180, 0);
		// The card curve rises from 0 to a peak of 1 at the halfway point and falls back to 0 at
		// the end.
		cards.cardCurve = new AnimationCurve(new Keyframe(0, 0), new Keyframe(0.5f, 1), new Keyframe(1, 0));
		cards.messageText = Text("Message", 0, 2, 2).gameObject;
		cards.messageText.AddComponent<MessageText>();
		// The horse helper is pointed at the middle card and the first card. This must come after
		// the loop, because before it the cards array is still empty.
		var horse = Make("Horse", 0, 0, 1).AddComponent<horseHelper>();
		horse.targetCard = cards.cards[1];
		horse.otherCard = cards.cards[0];
		// This tween is added directly rather than through the Tween helper, so it stays enabled.
		// It moves the camera from (0, 6, -10) to (0, 3, -5) over 2 seconds, then calls
		// SlideComplete on the CardGame object.
		var slide = Camera(0, 6, -10).AddComponent<TweenPosition>();
		slide.from = new Vector3(0, 6, -10);
		slide.to = new Vector3(0, 3, -5);
		slide.duration = 2f;
		slide.eventReceiver = game;
		slide.callWhenFinished = "SlideComplete";
	}
}
