/*
 * Plays the axe, counting and card mini-games through the player loop, holding and releasing
 * Fire1, pressing Space and sending hover and click messages, then checks on-screen texts, printed
 * sounds and scene changes.
 */
using UnityEngine;
using Xunit;

public class MiniGameTests : Game
{
	/// <summary>
	/// Holds Fire1 for the given time, releases it and runs 0.1 s more so that each throw is taken
	/// before the next one starts.
	/// </summary>
	void Throw(float seconds)
	{
		Program.Play("hold Fire1");
		Run(seconds);
		Program.Play("release Fire1");
		Run(0.1f);
	}

	[Fact]
	public void AxesChargeThrowHitAndEndTheRound()
	{
		Load("miniGameAxe");
		Run(1.1f);
		Assert.Equal("Welcome to axe throwing! Hold to charge, release to throw.", Find<TextMesh>("Message").text);
		Assert.True(Screen.lockCursor);
		Program.Play("hold Fire1");
		Run(1);
		// A 1 s hold reads 0.5 when rounded to one decimal place.
		Assert.Equal(0.5f, Find<UIProgressBar>("PowerBar").value, 1);
		Program.Play("release Fire1");
		Run(0.1f);
		Assert.Equal("9 Axes Left", Text("AxeLabel"));
		var axe = GameObject.Find("Axe0");
		Assert.Null(axe.transform.parent);
		Assert.Equal(100, axe.rigidbody.velocity.magnitude, 0);
		Play("collide Target Axe0 10");
		Assert.Equal("Good First Shot! - 1", Find<TextMesh>("Message").text);
		var spin = Find<TweenRotation>("Target");
		Assert.True(spin.enabled && axe.rigidbody.isKinematic);
		Run(2.1f);
		Assert.False(spin.enabled || spin.factor > 0);
		Throw(0.5f);
		Play("collide Target Axe1 10");
		Assert.Equal("That's two! - 2", Find<TextMesh>("Message").text);
		Run(0.5f);
		Assert.True(spin.enabled && spin.factor > 0);
		// These eight throws with the two before use up all ten axes, so the label reaches 0.
		for (int i = 2; i < 10; i++) Throw(0.5f);
		Assert.Equal("0 Axes Left", Text("AxeLabel"));
		Run(2.1f);
		Assert.True(Find<TweenAlpha>("ProceedButton").enabled);
		Assert.False(Screen.lockCursor);
		Play("send Announcer Proceed");
		Run(0.1f);
		// The loop prints this line for a scene it does not hold, so it shows that Proceed asked
		// for FinalScene.
		Assert.True(Printed("scene FinalScene is not held"));
	}

	[Fact]
	public void CountingTheMinionsExactlyWins()
	{
		Load("miniGameCount");
		var game = Find<CountGameMaster>("CountMaster");
		var flash = GameObject.Find("ShutterLight").light;
		Run(3.1f);
		Assert.Equal("Here we go!", Find<TextMesh>("Message").text);
		Play("press Space");
		Assert.True(flash.enabled);
		Run(0.2f);
		Assert.False(flash.enabled);
		// With the press above this makes targetCount presses in all, the exact count.
		for (int i = 1; i < game.targetCount; i++) Play("press Space");
		Assert.True(RunUntil(() => Printed("There were " + game.targetCount), 200));
		// ShowText prints each change as the object's name, a colon and the new text, so this
		// checks that the Message text once began with targetCount - 1 and a space.
		Assert.True(Printed("Message: " + (game.targetCount - 1) + " "));
		Run(1.1f);
		Assert.True(Printed("CountMaster plays win"));
		Assert.Equal(game.targetCount, game.shutterCounter);
		Play("send CountMaster ProceedButton");
		Run(0.1f);
		Assert.Equal("Loading", Application.loadedLevelName);
	}

	[Fact]
	public void TheBarrelCardWinsYabawe()
	{
		Load("miniGameCard");
		Assert.True(RunUntil(() => Printed("Where is the barrel?"), 60));
		Assert.True(Printed("YABAWE!"));
		// At least twenty shuffle sounds must have played before the prompt.
		Assert.True(output.FindAll(line => line.Contains("CardGame plays shuffle")).Count >= 20);
		Run(0.1f);
		Play("send Card1 OnMouseEnter");
		Run(0.2f);
		// Hovering lifts Card1 to a height of 0.2, to three decimals.
		Assert.Equal(0.2f, GameObject.Find("Card1").transform.position.y, 3);
		Play("send Card1 OnMouseDown");
		Run(2.1f);
		Assert.Equal("That's a free barrel for next level!", Find<TextMesh>("Message").text);
		Assert.True(Printed("CardGame plays reward"));
	}
}
