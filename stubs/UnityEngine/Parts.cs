// Stand-in for the Unity engine's parts that the scripts use: Transform, RectTransform, Rigidbody,
// Collider, Animator, AudioSource, LensFlare, Renderer, PlayerPrefs, Resources and Application.
// Nothing is rendered, simulated or played here: each part keeps the state the scripts set.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public class Transform : Component
	{
		Transform parentTransform;
		readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;

		public Transform parent
		{
			get { return parentTransform; }
			// Unlike assigning parent in Unity, which keeps the world position, this keeps
			// localPosition, so the world position follows the new parent.
			set { parentTransform?.children.Remove(this); parentTransform = value; value?.children.Add(this); }
		}

		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }

		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
			set { localPosition = parent == null ? value : parent.rotation.inverse * (value - parent.position); }
		}

		public Quaternion rotation
		{
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set
			{
				// Like Unity, a given rotation is normalised, and a zero quaternion becomes no rotation.
				double length = Math.Sqrt(value.x * value.x + value.y * value.y + value.z * value.z + value.w * value.w);
				value = length == 0 ? Quaternion.identity : new Quaternion((float)(value.x / length), (float)(value.y / length), (float)(value.z / length), (float)(value.w / length));
				localRotation = parent == null ? value : parent.rotation.inverse * value;
			}
		}

		public Vector3 localEulerAngles
		{
			get { return localRotation.eulerAngles; }
			set { localRotation = Quaternion.Euler(value); }
		}

		public void Rotate(Vector3 eulers) { localRotation = localRotation * Quaternion.Euler(eulers); }

		public void LookAt(Transform target)
		{
			var to = target.position - position;
			if (to.magnitude == 0) return;
			rotation = Quaternion.Euler((float)(-Math.Asin(to.y / to.magnitude) * 180 / Math.PI), (float)(Math.Atan2(to.x, to.z) * 180 / Math.PI), 0);
		}
	}

	public class RectTransform : Component { public Vector2 anchoredPosition; }

	public class Collider : Component { }

	public class Rigidbody : Component
	{
		public bool isKinematic;
		public Vector3 velocity;
		/// <summary>
		/// Unity's default AddForce scales by mass and the time step; here the force is simply
		/// added to the velocity.
		/// </summary>
		public void AddForce(Vector3 force) { velocity = velocity + force; }
	}

	public class RuntimeAnimatorController : Object { }

	public class Animator : Behaviour
	{
		static readonly Dictionary<int, string> names = new Dictionary<int, string>();
		internal readonly Dictionary<string, object> values = new Dictionary<string, object>();
		public float speed = 1;
		public RuntimeAnimatorController runtimeAnimatorController;

		public static int StringToHash(string name)
		{
			// The ids differ from Unity's hashes, and SetBool and SetFloat throw for an id not
			// made by this method.
			int hash = name.Aggregate(17, (h, c) => h * 31 + c);
			names[hash] = name;
			return hash;
		}

		public void SetBool(int id, bool value) { values[names[id]] = value; }
		public void SetFloat(int id, float value) { values[names[id]] = value; }
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class LensFlare : Behaviour { }

	public class Material : Object { public Vector2 mainTextureOffset; }

	public class Renderer : Component { public Material material = new Material(); }

	/// <summary>Keeps its values in a file in the working directory, so they last between runs.</summary>
	public static class PlayerPrefs
	{
		const string File = "PlayerPrefs.txt";
		static Dictionary<string, object> values;

		static Dictionary<string, object> Values
		{
			get
			{
				if (values == null)
					values = System.IO.File.Exists(File) ? System.IO.File.ReadAllLines(File).Select(l => l.Split('\t'))
						.ToDictionary(f => f[0], f => f[1] == "int" ? (object)int.Parse(f[2]) : float.Parse(f[2])) : new Dictionary<string, object>();
				return values;
			}
		}

		static void Set(string key, object value)
		{
			Values[key] = value;
			System.IO.File.WriteAllLines(File, Values.Select(p => p.Key + "\t" + (p.Value is int ? "int" : "float") + "\t" + p.Value));
		}

		public static int GetInt(string key, int defaultValue = 0) { return Values.TryGetValue(key, out var v) && v is int i ? i : defaultValue; }
		public static float GetFloat(string key, float defaultValue = 0) { return Values.TryGetValue(key, out var v) && v is float f ? f : defaultValue; }
		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetFloat(string key, float value) { Set(key, value); }

		public static void DeleteAll()
		{
			values = new Dictionary<string, object>();
			System.IO.File.Delete(File);
		}
	}

	public static class Resources
	{
		/// <summary>A blank GameObject for Resources/PATH.prefab beside the program, outside the scene.</summary>
		public static Object Load(string path)
		{
			// Unity returns the saved prefab with its components; here only the file's existence
			// is checked and an empty object, kept out of the scene, comes back.
			if (!File.Exists(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".prefab"))) return null;
			var prefab = new GameObject(Path.GetFileName(path));
			Engine.Objects.Remove(prefab);
			return prefab;
		}
	}

	public static class Application
	{
		public static string[] Levels = new string[0];
		public static int loadedLevel { get; internal set; }

		public static void LoadLevel(string name) { Engine.RequestedLevel = name; }
		public static void LoadLevel(int index) { LoadLevel(Levels[index]); }

		public static void OpenURL(string url) { Console.WriteLine("OpenURL: " + url); }

		public static void Quit()
		{
			Console.WriteLine("Application.Quit");
			Engine.Quitting = true;
		}

		/// <summary>Nothing is rendered here, so the file is a blank one-pixel image.</summary>
		public static void CaptureScreenshot(string filename, int superSize)
		{
			File.WriteAllBytes(filename, Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAAAAAA6fptVAAAACklEQVR4nGP4DwABAQEAsTj2FAAAAABJRU5ErkJggg=="));
			Console.WriteLine("CaptureScreenshot: " + filename);
		}
	}
}
