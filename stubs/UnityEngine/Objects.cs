// Stand-in for Unity 4's objects and components (UnityEngine.dll): only the members the game calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		// A destroyed object compares equal to null, as in Unity.
		public static bool operator ==(Object a, Object b) { return ReferenceEquals(Live(a), Live(b)); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		static Object Live(Object o) { return ReferenceEquals(o, null) || o.destroyed ? null : o; }

		public static void Destroy(Object o)
		{
			if (o == null) return;
			o.destroyed = true;
			GameObject g = o as GameObject;
			if (!ReferenceEquals(g, null))
			{
				Engine.objects.Remove(g);
				foreach (Component c in g.components) c.destroyed = true;
				foreach (Transform child in g.transform.children.ToArray()) Destroy(child.gameObject);
			}
			else ((Component)o).gameObject.components.Remove((Component)o);
		}

		public static void DontDestroyOnLoad(Object o)
		{
			GameObject g = o as GameObject ?? ((Component)o).gameObject;
			g.kept = true;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		internal bool kept;
		internal List<Component> components = new List<Component>();
		public Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			Engine.objects.Add(this);
			transform = AddComponent<Transform>();
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			c.name = name;
			components.Add(c);
			if (c is MonoBehaviour) Engine.behaviours.Add(c as MonoBehaviour);
			Engine.Call(c, "Awake");
			return c;
		}

		public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

		public static GameObject FindGameObjectWithTag(string tag) { return Engine.objects.FirstOrDefault(g => g.tag == tag); }

		public void SendMessage(string methodName, object value = null)
		{
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour && !c.destroyed) Engine.Call(c, methodName, value);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public AudioSource audio { get { return gameObject.GetComponent<AudioSource>(); } }
		public void SendMessage(string methodName, object value)
		{
			// Unity refuses a message to a destroyed object.
			if (destroyed) throw new InvalidOperationException(name + " has been destroyed");
			gameObject.SendMessage(methodName, value);
		}
	}

	public class Transform : Component
	{
		Transform _parent;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Vector3 forward { get { return new Vector3(0, 0, 1); } }

		public Transform parent
		{
			get { return _parent; }
			set { _parent = value; value.children.Add(this); }
		}

		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine c = new Coroutine { owner = this, routine = routine };
			Engine.coroutines.Add(c);
			c.Step();
			return c;
		}
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal bool done;
		internal float until;
		internal int frame;

		// Runs to the next yield; a running Coroutine or an unpassed wait holds it back.
		internal void Step()
		{
			Coroutine inner = done ? null : routine.Current as Coroutine;
			if (done || owner == null || frame == Engine.frame || Time.time < until || (inner != null && !inner.done)) return;
			frame = Engine.frame;
			done = !routine.MoveNext();
			WaitForSeconds wait = routine.Current as WaitForSeconds;
			if (wait != null) until = Time.time + wait.seconds;
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class AudioSource : Component
	{
		public float volume = 1;
		public bool isPlaying;

		public void Play()
		{
			isPlaying = true;
			Console.WriteLine("sound: " + name);
		}

		public void Stop() { isPlaying = false; }
	}

	public enum RigidbodyConstraints { None, FreezeAll }

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public RigidbodyConstraints constraints;
		public void AddRelativeForce(Vector3 force) { velocity = velocity + force * Time.deltaTime; }
	}

	public class Collider : Component
	{
		public bool isTrigger;
	}

	public class Animator : Component
	{
		public Dictionary<string, bool> bools = new Dictionary<string, bool>();
		public void SetBool(string name, bool value) { bools[name] = value; }
	}

	public class Texture2D : Object { }

	public static class Resources
	{
		public static Object Load(string path)
		{
			bool found = System.IO.File.Exists(System.IO.Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png"));
			return found ? new Texture2D { name = System.IO.Path.GetFileName(path) } : null;
		}
	}
}
