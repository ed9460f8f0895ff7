// Stand-in for the Unity engine's object model (Object, GameObject, Component, Behaviour,
// MonoBehaviour): only the members the game's scripts and the host call, run by Engine's frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		public override string ToString() { return name + " (" + GetType().FullName + ")"; }

		public static T Instantiate<T>(T original) where T : Object
		{
			if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
			var source = original as GameObject;
			if (source == null) throw new ArgumentException("Only GameObjects can be instantiated here.");
			// Unlike Unity, which copies the whole object with its components and children, the
			// clone here is an empty object with the name and active state only.
			var clone = new GameObject(source.name + "(Clone)");
			clone.SetActive(source.activeSelf);
			return clone as T;
		}

		public static T FindObjectOfType<T>() where T : Component
		{
			return Engine.Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<T>().FirstOrDefault();
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		bool isActive = true;
		public string tag = "Untagged";
		public Transform transform { get; }
		public GameObject gameObject { get { return this; } }

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { owner = this };
			Engine.Objects.Add(this);
		}

		public bool activeSelf { get { return isActive; } }
		public bool activeInHierarchy { get { return isActive && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public bool active { get { return activeInHierarchy; } set { SetActive(value); } }

		public void SetActive(bool value)
		{
			isActive = value;
			// Activation only wakes scripts here; OnEnable and OnDisable are never called, unlike
			// in Unity.
			if (value) Engine.Wake();
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T { owner = this };
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public IEnumerable<Component> GetComponents() { return components; }

		public void SendMessage(string methodName, object value = null)
		{
			object[] args = value == null ? new object[0] : new[] { value };
			if (!components.Aggregate(false, (found, c) => Engine.Call(c, methodName, args) || found))
				Console.WriteLine("SendMessage " + methodName + " has no receiver! (" + name + ")");
		}

		public static GameObject Find(string name)
		{
			// Unity also accepts paths with slashes; here only the exact name matches.
			return Engine.Objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
		}
	}

	public class Component : Object
	{
		internal GameObject owner;
		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public override string name { get { return owner.name; } set { owner.name = value; } }
		public T GetComponent<T>() where T : Component { return owner.GetComponent<T>(); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;
		internal readonly List<(string method, double due, float repeat)> invokes = new List<(string, double, float)>();
		internal readonly List<Engine.Routine> routines = new List<Engine.Routine>();

		public static void print(object message) { Console.WriteLine(message); }

		public void Invoke(string methodName, float time) { invokes.Add((methodName, Time.now + time, -1)); }

		public void InvokeRepeating(string methodName, float time, float repeatRate) { invokes.Add((methodName, Time.now + time, repeatRate)); }

		public void CancelInvoke() { invokes.Clear(); }

		public void StartCoroutine(IEnumerator routine)
		{
			var started = new Engine.Routine { steps = routine };
			routines.Add(started);
			Engine.Resume(this, started);
		}
	}
}
