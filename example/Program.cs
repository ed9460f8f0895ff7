// The host: does what the Unity player does for the scripts. It loads a scene, runs frames of 0.02 s,
// and turns the player's input lines (send, touch, key, wait, show) into taps, triggers, keys and time.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
	/// <summary>
	/// Runs input lines until a script quits or the input ends.
	/// </summary>
	public static void Main()
	{
		Start();
		string line;
		while (!Engine.Quitting && (line = Console.ReadLine()) != null) Run(line);
	}

	/// <summary>Opens the first scene, as the phone does when the game starts.</summary>
	public static void Start()
	{
		Time.timeScale = 1;
		Engine.Quitting = false;
		// MainMenu 1 is index 0 of Scenes.Names; Step then runs its first frame and any scene that
		// frame asks for.
		Load("MainMenu 1");
		Step();
	}

	static void Load(string name)
	{
		Engine.NewScene();
		Application.Levels = Scenes.Names;
		Application.loadedLevel = Array.IndexOf(Scenes.Names, name);
		if (name == "Gameplay") Scenes.Gameplay();
		else if (name.StartsWith("MainMenu")) Scenes.Menu();
		else Console.WriteLine("Scene '" + name + "' is empty here");
		// Only after this do Awake calls run, so every script wakes in a scene whose objects all
		// exist.
		Engine.Loaded();
	}

	/// <summary>One frame, then any scene the scripts asked for, with its first frame.</summary>
	static void Step()
	{
		Engine.Frame();
		// A loop, since a freshly loaded scene's first frame may request yet another scene.
		while (Engine.RequestedLevel != null && !Engine.Quitting)
		{
			Load(Engine.RequestedLevel);
			Engine.Frame();
		}
	}

	public static void Run(string line)
	{
		// Touch joins all words after the mover into the trigger name, so names with spaces such
		// as Clean & Jerk work; send takes one-word names.
		var words = line.Trim().Split(' ');
		string rest = words.Length > 1 ? string.Join(" ", words.Skip(1)) : "";
		switch (words[0])
		{
			case "send":
				if (words.Length < 3) break;
				var target = Active(words[1]);
				if (target == null) return;
				// At most one argument is passed, as a string; Engine.Call converts it to the
				// receiving method's parameter type.
				if (words.Length > 3) target.SendMessage(words[2], words[3]);
				else target.SendMessage(words[2]);
				Step();
				return;
			case "touch":
				var mover = Active(words[1]);
				var trigger = Active(string.Join(" ", words.Skip(2)));
				if (mover == null || trigger == null) return;
				// OnTriggerEnter needs a Collider argument, so one is added to the trigger if it
				// lacks it.
				var collider = trigger.GetComponent<Collider>() ?? trigger.AddComponent<Collider>();
				// Every MonoBehaviour on the mover gets the call, enabled or not, from a copied
				// list in case the call adds components.
				foreach (var script in mover.GetComponents().OfType<MonoBehaviour>().ToList())
					Engine.Call(script, "OnTriggerEnter", collider);
				Step();
				return;
			case "key":
				if (!Enum.TryParse(rest, out KeyCode key)) break;
				Input.pressed = key;
				Step();
				return;
			case "wait":
				if (!float.TryParse(rest, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds)) break;
				// Seconds become a rounded frame count: wait 1 runs 50 frames, wait 0.1 runs 5,
				// wait 0.009 none.
				for (int i = 0; i < Math.Round(seconds / 0.02) && !Engine.Quitting; i++) Step();
				return;
			case "show":
				Console.WriteLine(Show(rest));
				return;
			case "":
				return;
		}
		Console.WriteLine("Unknown line: " + line);
	}

	/// <summary>
	/// Only active objects are found, so send and touch cannot reach inactive ones.
	/// </summary>
	static GameObject Active(string name)
	{
		var found = GameObject.Find(name);
		if (found == null) Console.WriteLine("No active object " + name);
		return found;
	}

	/// <summary>The object's state and a line per component, as `show` prints it.</summary>
	public static string Show(string name)
	{
		// Unlike Active, this also finds inactive objects.
		var o = Engine.FindAny(name);
		if (o == null) return "No object " + name;
		var lines = new List<string> { o.name + ": " + (o.activeSelf ? "active" : "inactive") + ", position " + o.transform.position + ", rotation " + o.transform.rotation.eulerAngles };
		foreach (var c in o.GetComponents())
		{
			var parts = new List<string>();
			if (c is Behaviour b) parts.Add("enabled=" + b.enabled);
			if (c is Text t) parts.Add("text=\"" + t.text + "\"");
			if (c is AudioSource a) parts.Add("isPlaying=" + a.isPlaying);
			if (c is Animator anim)
			{
				parts.Add("speed=" + anim.speed.ToString("F2") + ", controller=" + anim.runtimeAnimatorController?.name);
				parts.AddRange(anim.values.Select(p => p.Key + "=" + (p.Value is float f ? f.ToString("F2") : p.Value)));
			}
			if (c is Rigidbody r) parts.Add("isKinematic=" + r.isKinematic + ", velocity=" + r.velocity);
			if (c is Renderer ren) parts.Add("mainTextureOffset=" + ren.material.mainTextureOffset);
			// Scripts with a public field named target or Target show what it points at.
			var target = c.GetType().GetField("target")?.GetValue(c) ?? c.GetType().GetField("Target")?.GetValue(c);
			if (target is UnityEngine.Object named) parts.Add("target=" + named.name);
			lines.Add("  " + c.GetType().Name + ": " + string.Join(", ", parts));
		}
		return string.Join(Environment.NewLine, lines);
	}
}
