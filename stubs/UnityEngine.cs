// Stand-in for the Unity engine (UnityEngine, UnityEngine.SceneManagement, UnityEngine.UI): the objects,
// components and services that the game's scripts and the host call, with the behaviour the
// scripts rely on. No rendering, physics, maths or audio beyond it; the player loop is in Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {

	public class Object {
		public string name;
		internal bool destroyed;

		// As in Unity, a destroyed object counts as null.
		public static implicit operator bool (Object o) { return !(o is null) && !o.destroyed; }
		public static bool operator == (Object a, Object b) { return a ? ReferenceEquals (a, b) : !b; }
		public static bool operator != (Object a, Object b) { return !(a == b); }
		public override bool Equals (object o) { return base.Equals (o); }
		public override int GetHashCode () { return base.GetHashCode (); }

		public static T Instantiate<T> (T original) where T : Object {
			// Only a GameObject can be copied here, whereas Unity also copies a component together
			// with its object.
			var source = original as GameObject;
			return Instantiate (original, source.transform.position, source.transform.rotation);
		}

		public static T Instantiate<T> (T original, Vector3 position, Quaternion rotation) where T : Object {
			var copy = (original as GameObject).Copy (null);
			copy.name = original.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Engine.Wake (copy);
			return copy as T;
		}

		public static void Destroy (Object obj, float t = 0f) {
			Engine.destroys.Add ((obj, Engine.time + (decimal)t));
		}

		public static void DontDestroyOnLoad (Object target) {
			Engine.Root ((target as GameObject) ?? ((Component)target).gameObject).kept = true;
		}

		public static T FindObjectOfType<T> () where T : Object {
			return Engine.Active ().SelectMany (g => g.components).OfType<T> ().FirstOrDefault ();
		}
	}

	public sealed class GameObject : Object {
		public readonly Transform transform;
		public string tag = "Untagged";
		bool active = true;
		internal bool kept;
		internal readonly List<Component> components = new List<Component> ();

		public GameObject (string name) {
			this.name = name;
			transform = (Transform)Attach (new Transform ());
			Engine.objects.Add (this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent is null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive (bool value) {
			bool was = activeInHierarchy;
			active = value;
			if (!was && activeInHierarchy)
				Engine.Wake (this);
		}

		public T GetComponent<T> () { return components.OfType<T> ().FirstOrDefault (); }

		public T AddComponent<T> () where T : Component, new () {
			var c = (T)Add (typeof (T));
			if (c is MonoBehaviour b)
				Engine.Activate (b);
			return c;
		}

		Component Add (Type type) {
			foreach (RequireComponent r in type.GetCustomAttributes (typeof (RequireComponent), true))
				if (!components.Any (r.m_Type0.IsInstanceOfType))
					Add (r.m_Type0);
			return Attach ((Component)Activator.CreateInstance (type));
		}

		Component Attach (Component c) {
			c.gameObject = this;
			components.Add (c);
			return c;
		}

		// Copies this object, its components (field values) and its children, under parent.
		internal GameObject Copy (Transform parent) {
			var copy = new GameObject (name) { tag = tag, active = active };
			copy.transform.position = transform.position;
			copy.transform.rotation = transform.rotation;
			copy.transform.SetParent (parent);
			foreach (var c in components.Skip (1))
				copy.Attach (c.Clone ());
			foreach (var child in transform.children)
				child.gameObject.Copy (copy.transform);
			return copy;
		}

		/// <summary>
		/// This stub matches whole names only, whereas Unity's Find also reads a name containing
		/// "/" as a path.
		/// </summary>
		public static GameObject Find (string name) { return Engine.Active ().FirstOrDefault (g => g.name == name); }
		public static GameObject FindWithTag (string tag) { return Engine.Active ().FirstOrDefault (g => g.tag == tag); }
		public static GameObject FindGameObjectWithTag (string tag) { return FindWithTag (tag); }
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public T GetComponent<T> () { return gameObject.GetComponent<T> (); }

		internal Component Clone () {
			// A shallow copy: fields keep pointing at the original's objects, whereas Unity
			// repoints references inside the copied hierarchy to the copies.
			var c = (Component)MemberwiseClone ();
			if (c is MonoBehaviour b)
				b.awoken = b.started = false;
			return c;
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;

		public Coroutine StartCoroutine (IEnumerator routine) { return Engine.StartCoroutine (this, routine); }
		public void Invoke (string methodName, float time) { Engine.invokes.Add ((this, methodName, Engine.time + (decimal)time)); }
		public static void print (object message) { Debug.Log (message); }
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation;
		internal readonly List<Transform> children = new List<Transform> ();

		public Transform parent { get; private set; }
		public int childCount { get { return children.Count; } }
		public Transform GetChild (int index) { return children [index]; }
		public Transform FindChild (string name) { return children.FirstOrDefault (c => c.gameObject.name == name); }

		public void Rotate (float xAngle, float yAngle, float zAngle) {
			var e = rotation.eulerAngles;
			rotation.eulerAngles = new Vector3 (e.x + xAngle, e.y + yAngle, e.z + zAngle);
		}

		public void SetParent (Transform p) {
			parent?.children.Remove (this);
			parent = p;
			p?.children.Add (this);
		}
	}

	public class RectTransform : Transform {}
	public class Collider : Component {}
	public class AudioClip : Object {}

	public class Animator : Behaviour {
		internal string state;
		public void Play (string stateName) { state = stateName; }
	}

	public class AudioSource : Behaviour {
		public bool isPlaying;
		public void Play () { isPlaying = true; Console.WriteLine ("sound " + gameObject.name); }
		public void PlayOneShot (AudioClip clip) { Play (); }
	}

	public static class AudioListener { public static float volume = 1; }

	// Kept as Euler angles, as Rotate adds them.
	public struct Quaternion { public Vector3 eulerAngles; }

	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public override string ToString () { return FormattableString.Invariant ($"({x}, {y}, {z})"); }
	}

	public static class Time { public static float timeScale = 1; }

	public static class Debug {
		public static void Log (object message) { Console.WriteLine (message); }
	}

	public static class PlayerPrefs {
		const string File = "PlayerPrefs.txt";
		internal static readonly SortedDictionary<string, int> values = new SortedDictionary<string, int> (StringComparer.Ordinal);

		public static int GetInt (string key, int defaultValue = 0) { return values.TryGetValue (key, out int v) ? v : defaultValue; }

		public static void SetInt (string key, int value) {
			values [key] = value;
			// This stub writes to the file on every set, whereas Unity writes prefs on Save or
			// quit.
			System.IO.File.WriteAllLines (File, values.Select (p => p.Key + "=" + p.Value));
		}

		internal static void Load () {
			values.Clear ();
			if (System.IO.File.Exists (File))
				foreach (var pair in System.IO.File.ReadAllLines (File).Select (line => line.Split ('=')))
					values [pair [0]] = int.Parse (pair [1]);
		}
	}

	public static class Application {
		public static string loadedLevelName { get { return Engine.Scene.name; } }
		public static void LoadLevel (string name) { Engine.Load (name); }
		public static void LoadLevel (int index) { Engine.Load (index); }
		public static void OpenURL (string url) { Console.WriteLine ("open URL " + url); }
		public static void Quit () { Engine.quit = true; }
	}

	public static class Resources {
		public static T Load<T> (string path) where T : Object { return Engine.assets.TryGetValue (path, out var a) ? a as T : null; }
	}

	public enum KeyCode { None, Escape }

	public static class Input {
		public static bool GetKeyDown (KeyCode key) { return Engine.KeyDown (key); }
	}

	public class YieldInstruction {}
	public class Coroutine : YieldInstruction {}
	public class AsyncOperation : YieldInstruction { public bool isDone; }

	public class WaitForSeconds : YieldInstruction {
		internal readonly decimal seconds;
		public WaitForSeconds (float seconds) { this.seconds = (decimal)seconds; }
	}

	[AttributeUsage (AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute {
		public Type m_Type0;
		public RequireComponent (Type requiredComponent) { m_Type0 = requiredComponent; }
	}

	public sealed class AddComponentMenu : Attribute {
		public AddComponentMenu (string menuName) {}
	}
}

namespace UnityEngine.SceneManagement {

	public struct Scene {
		public string name;
		public int buildIndex;
	}

	public static class SceneManager {
		public static Scene GetActiveScene () { return Engine.Scene; }
		public static AsyncOperation LoadSceneAsync (string sceneName) { return Engine.Load (sceneName); }
	}
}

namespace UnityEngine.UI {

	public class Text : Behaviour { public string text = ""; }
	public class Image : Behaviour {}

	public class Button : Behaviour {
		public bool interactable = true;
		public Action onClick;
	}
}
