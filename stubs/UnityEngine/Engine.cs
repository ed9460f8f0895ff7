// Stand-in for what the Unity player does between the scripts: it keeps the loaded scene's objects,
// runs frames of 0.02 s (Awake, Start, FixedUpdate, Update, Invoke, coroutines), calls the scripts'
// methods by name and reports what they throw on one line. The host drives it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public class Routine { public IEnumerator steps; public double due; }

		public static List<GameObject> Objects = new List<GameObject>();
		public static string RequestedLevel;
		public static bool Quitting;
		internal static bool building;

		/// <summary>Starts an empty scene; the objects made until Loaded() are its contents.</summary>
		public static void NewScene()
		{
			Objects = new List<GameObject>();
			RequestedLevel = null;
			building = true;
		}

		public static void Loaded()
		{
			building = false;
			Wake();
		}

		public static GameObject FindAny(string name) { return Objects.FirstOrDefault(o => o.name == name); }

		static IEnumerable<MonoBehaviour> Running()
		{
			return Objects.ToList().Where(o => o.activeInHierarchy).SelectMany(o => o.components.ToList()).OfType<MonoBehaviour>();
		}

		static bool Live(MonoBehaviour script) { return script.enabled && script.gameObject.activeInHierarchy; }

		internal static void Wake()
		{
			if (building) return;
			foreach (var script in Running().Where(s => !s.awoken))
			{
				script.awoken = true;
				Call(script, "Awake");
			}
		}

		public static void Frame()
		{
			Wake();
			foreach (var script in Running().Where(s => !s.started).ToList())
				if (Live(script))
				{
					script.started = true;
					Call(script, "Start");
				}
			// Each frame runs FixedUpdate once and then Update, at a fixed 0.02 s step, where
			// Unity may run FixedUpdate zero or several times per frame.
			foreach (var method in new[] { "FixedUpdate", "Update" })
				foreach (var script in Running().Where(s => s.started).ToList())
					if (Live(script)) Call(script, method);
			foreach (var script in Objects.ToList().SelectMany(o => o.components.ToList()).OfType<MonoBehaviour>())
			{
				foreach (var invoke in script.invokes.Where(i => i.due <= Time.now + 1e-6).ToList())
				{
					script.invokes.Remove(invoke);
					if (invoke.repeat >= 0) script.invokes.Add((invoke.method, invoke.due + invoke.repeat, invoke.repeat));
					if (!Call(script, invoke.method))
						Console.WriteLine("Trying to Invoke method: " + script.GetType().Name + "." + invoke.method + " couldn't be called.");
				}
				if (!script.gameObject.activeInHierarchy) script.routines.Clear();
				foreach (var routine in script.routines.Where(r => r.due <= Time.now + 1e-6).ToList())
					Resume(script, routine);
			}
			Input.pressed = null;
			Time.now += 0.02 * Time.timeScale;
		}

		internal static void Resume(MonoBehaviour script, Routine routine)
		{
			try
			{
				if (!routine.steps.MoveNext()) script.routines.Remove(routine);
				else routine.due = Time.now + ((routine.steps.Current as WaitForSeconds)?.seconds ?? Time.deltaTime);
			}
			catch (Exception e)
			{
				script.routines.Remove(routine);
				Report(e, script, "coroutine");
			}
		}

		/// <summary>Calls the script's method of that name, if it has one taking these arguments.</summary>
		public static bool Call(Component target, string name, params object[] args)
		{
			var method = target.GetType().GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)
				.FirstOrDefault(m => m.Name == name && m.GetParameters().Length == args.Length);
			if (method == null) return false;
			try
			{
				method.Invoke(target, method.GetParameters().Select((p, i) => p.ParameterType.IsInstanceOfType(args[i]) ? args[i] : Convert.ChangeType(args[i], p.ParameterType)).ToArray());
			}
			catch (Exception e)
			{
				Report(e is TargetInvocationException ? e.InnerException : e, target, name);
			}
			return true;
		}

		static void Report(Exception e, Component script, string method)
		{
			Console.WriteLine(e.GetType().Name + ": " + e.Message + " (" + script.GetType().Name + "." + method + " on " + script.name + ")");
		}
	}

	public static class Time
	{
		internal static double now;
		public static float timeScale = 1;
		/// <summary>
		/// A constant 0.02 s scaled by timeScale; in Unity deltaTime is the measured length of the
		/// last frame.
		/// </summary>
		public static float deltaTime { get { return 0.02f * timeScale; } }
		public static float time { get { return (float)now; } }
		public static float fixedTime { get { return (float)now; } }
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	/// <summary>
	/// Only these two keys exist here, where Unity's KeyCode has many more.
	/// </summary>
	public enum KeyCode { Escape, F }

	public static class Input
	{
		public static KeyCode? pressed;
		public static bool GetKeyDown(KeyCode key) { return pressed == key; }
	}
}
