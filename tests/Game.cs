using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Loads the example's scenes through the player loop, plays input as the example does and keeps
/// what the game prints.
/// </summary>
public abstract class Game
{
	protected readonly List<string> output = new List<string>();

	protected Game()
	{
		PlayerLoop.Reset();
		UnityEngine.Random.seed = 1;
		Scenes.Register();
		PlayerLoop.Output = output.Add;
	}

	protected void Load(string scene) { PlayerLoop.LoadScene(scene); }
	protected void Run(float seconds) { PlayerLoop.Run(seconds); }

	protected bool RunUntil(Func<bool> done, float seconds)
	{
		float end = Time.time + seconds;
		while (!done() && Time.time < end && !PlayerLoop.quit) PlayerLoop.Step();
		return done();
	}

	/// <summary>
	/// Plays input lines; a press is released on the next frame, as in the example.
	/// </summary>
	protected void Play(params string[] lines)
	{
		foreach (string line in lines)
		{
			string release = Program.Play(line);
			if (release == null) continue;
			PlayerLoop.Step();
			Program.Play(release);
		}
	}

	protected static T Find<T>(string name) where T : class { return GameObject.Find(name).GetComponent<T>(); }
	protected static T Master<T>() where T : class { return GameObject.FindGameObjectWithTag("GameMaster").GetComponent<T>(); }
	protected static string Text(string name) { return Find<UILabel>(name).text; }
	protected bool Printed(string text) { return output.Exists(line => line.Contains(text)); }
	protected static GameObject[] Tagged(string tag) { return GameObject.FindGameObjectsWithTag(tag); }

	protected GameObject Hire(int candidate)
	{
		Play("send Candidate" + candidate + " UpdateHireConfirm", "send ConfirmPanel HireNowButton");
		var workers = Tagged("Employee");
		return workers[workers.Length - 1];
	}

	/// <summary>
	/// Opens the tavern until one guest of the given type (0 warrior, 1 wizard) has come in, then
	/// closes it, so that the guest is the only one.
	/// </summary>
	protected GameObject OneGuest(int type)
	{
		var clients = Master<ClientMaster>();
		clients.clientTypes = new[] { clients.clientTypes[type] };
		clients.clientNumber = new int[1];
		Play("send ShopToggle OnClick");
		Assert.True(RunUntil(() => Tagged("Client").Length > 0, 20));
		Play("send ShopToggle OnClick");
		return Tagged("Client")[0];
	}
}
