// The Unity player's part: loads a scene, runs frames, plays the input file's timed lines and
// prints what a player would see.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// Reads a scene name and any number of input files and runs frames until the time limit is
	/// reached or PlayerLoop.quit is set. It returns 2 with a usage line when there are no
	/// arguments, and 0 otherwise.
	/// </summary>
	public static int Main(string[] args)
	{
		if (args.Length == 0)
		{
			Console.WriteLine("usage: Example SCENE [INPUT] [--seconds N]");
			return 2;
		}
		var lines = new List<KeyValuePair<float, string>>();
		float seconds = -1;
		for (int i = 1; i < args.Length; i++)
		{
			// --seconds takes the argument that follows it, so that value is never read as an
			// input file.
			if (args[i] == "--seconds") seconds = Number(args[++i]);
			else
				foreach (string raw in File.ReadAllLines(args[i]))
				{
					// Each input line is a time, a space, then the command. For example, "1.5
					// press Space" becomes the key 1.5 with the value "press Space". Blank lines
					// and lines starting with # are skipped. Lines from several files are appended
					// in file order and are not sorted.
					string line = raw.Trim();
					if (line.Length == 0 || line.StartsWith("#")) continue;
					string[] parts = line.Split(new[] { ' ' }, 2);
					lines.Add(new KeyValuePair<float, string>(Number(parts[0]), parts[1]));
				}
		}
		// With no --seconds, a run lasts 10 seconds if there is no input. Otherwise it lasts until
		// 5 seconds after the last line in the list: a final line at 12 gives a 17-second run.
		if (seconds < 0) seconds = lines.Count == 0 ? 10 : lines[lines.Count - 1].Key + 5;
		// Scenes must be registered before LoadScene, or the scene name has nothing to resolve to.
		Scenes.Register();
		PlayerLoop.LoadScene(args[0]);
		int next = 0;
		while (Time.time < seconds - 0.001f && !PlayerLoop.quit)
		{
			// This plays every line whose time has come. The 0.001 tolerance keeps a line timed
			// exactly on a frame from slipping to the next one.
			for (; next < lines.Count && lines[next].Key <= Time.time + 0.001f; next++)
			{
				string done = Play(lines[next].Value);
				// The follow-up line is inserted right after the current one, stamped 0.02 seconds
				// ahead. Because the loop condition now fails on it, any later lines that are
				// already due wait until that release has played.
				if (done != null) lines.Insert(next + 1, new KeyValuePair<float, string>(Time.time + 0.02f, done));
			}
			PlayerLoop.Step();
		}
		return 0;
	}

	/// <summary>
	/// Parsing uses the invariant culture, so "1.5" reads the same whatever the machine's locale.
	/// </summary>
	static float Number(string text) { return float.Parse(text, CultureInfo.InvariantCulture); }

	/// <summary>
	/// Plays one input line. A press answers the release line that follows it a frame later.
	/// </summary>
	public static string Play(string line)
	{
		// Words are split on single spaces, so word[0] is the verb.
		string[] word = line.Split(' ');
		switch (word[0])
		{
			// A press returns its matching release for Main to schedule. A hold returns nothing,
			// so the key stays down until an explicit release line.
			case "press": Input.Press(word[1]); return "release " + word[1];
			case "hold": Input.Press(word[1]); return null;
			case "release": Input.Release(word[1]); return null;
			// Every word between the verb and the last one forms the axis name. "axis Mouse
			// ScrollWheel 0.5" sets the axis "Mouse ScrollWheel" to 0.5.
			case "axis": Input.SetAxis(string.Join(" ", word, 1, word.Length - 2), Number(word[word.Length - 1])); return null;
			case "mouse": Input.mousePosition = new Vector3(Number(word[1]), Number(word[2]), 0); return null;
		}
		// The remaining verbs name an object. show takes the whole rest of the line after its five
		// characters, so names with spaces work, as in "show Main Camera". The others take only
		// the second word. If the object is missing, Named prints that fact and nothing else
		// happens.
		GameObject target = Named(word[0] == "show" ? line.Substring(5) : word[1]);
		if (target == null) return null;
		// The optional fourth word is converted by Argument. "send Barrel Open 3" passes the
		// integer 3, not the string "3".
		if (word[0] == "send") target.SendMessage(word[2], word.Length > 3 ? Argument(word[3]) : null);
		else if (word[0] == "collide")
		{
			GameObject other = Named(word[2]);
			// The collision carries the other object, a velocity along z taken from the fourth
			// word, and a single contact at the target's position.
			if (other != null) target.SendMessage("OnCollisionEnter", new Collision { gameObject = other, relativeVelocity = new Vector3(0, 0, Number(word[3])), contacts = new[] { new ContactPoint { point = target.transform.position } } });
		}
		else if (word[0] == "show")
		{
			PlayerLoop.Print(target.name + " at " + target.transform.position);
			// After the position, this prints every public instance field of every component,
			// except the gameObject back-reference.
			foreach (var c in target.GetComponents())
				foreach (var f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
					if (f.Name != "gameObject") PlayerLoop.Print("  " + c.GetType().Name + "." + f.Name + " = " + Show(f.GetValue(c)));
		}
		else PlayerLoop.Print("unknown input: " + line);
		return null;
	}

	/// <summary>
	/// Finds an input line's object; "name#N" is the Nth live object of that name.
	/// </summary>
	static GameObject Named(string name)
	{
		// The check mark > 0 means a leading # is never treated as a count. A suffix that is not a
		// number falls back to a plain lookup of the whole name. "Client#2" asks PlayerLoop for
		// the Client numbered 2.
		int mark = name.LastIndexOf('#');
		int number;
		GameObject found = mark > 0 && int.TryParse(name.Substring(mark + 1), out number) ? PlayerLoop.Find(name.Substring(0, mark), number) : GameObject.Find(name);
		if (found == null) PlayerLoop.Print("no object named " + name);
		return found;
	}

	static object Argument(string text)
	{
		int i;
		float f;
		// The order of checks matters: "3" becomes an int and "3.5" a float, while anything else
		// stays a string.
		if (int.TryParse(text, out i)) return i;
		if (float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out f)) return f;
		return text;
	}

	static string Show(object value)
	{
		// Collections, including arrays, print as [a, b], with each item shown recursively. A null
		// prints as "null" instead of throwing.
		if (value is System.Collections.ICollection collection)
		{
			var items = new List<string>();
			foreach (var item in collection) items.Add(Show(item));
			return "[" + string.Join(", ", items) + "]";
		}
		return value == null ? "null" : value.ToString();
	}
}
