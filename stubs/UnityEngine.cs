// Stand-in for the Unity engine, not Unity itself: the UnityEngine and UnityEngine.UI members that the
// pet's scripts and the start call, in their plainest working form. Engine.cs runs them as Unity would.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		public static GameObject Instantiate (GameObject original)
		{
			return Engine.Copy (original, original.transform.position);
		}

		public static GameObject Instantiate (GameObject original, Vector3 position, Quaternion rotation)
		{
			return Engine.Copy (original, position);
		}

		/// <summary>
		/// The object and its children go at the end of the frame.
		/// </summary>
		public static void Destroy (GameObject obj)
		{
			Engine.Doomed.Add (obj);
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public readonly Transform transform = new Transform ();
		public bool activeSelf { get; private set; } = true;
		internal readonly List<Component> components = new List<Component> ();
		/// <summary>
		/// False for a prefab, and for an object once destroyed: neither gets messages.
		/// </summary>
		internal bool inScene;

		public GameObject (string name) : this (name, true)
		{
		}

		internal GameObject (string name, bool inScene)
		{
			this.name = name;
			this.inScene = inScene;
			transform.gameObject = this;
			components.Add (transform);
			if (inScene)
				Engine.Objects.Add (this);
		}

		public bool activeInHierarchy {
			get { return inScene && activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public T AddComponent<T> () where T : Component, new()
		{
			T component = new T ();
			Engine.Attach (this, component);
			return component;
		}

		public T GetComponent<T> ()
		{
			return components.OfType<T> ().FirstOrDefault ();
		}

		/// <summary>
		/// Sends OnEnable or OnDisable to every object of this tree whose activity in the hierarchy changes.
		/// </summary>
		public void SetActive (bool value)
		{
			List<GameObject> tree = Tree ();
			List<bool> before = tree.Select (o => o.activeInHierarchy).ToList ();
			activeSelf = value;
			for (int i = 0; i < tree.Count; i++)
				if (tree [i].activeInHierarchy != before [i])
					Engine.Switch (tree [i], !before [i]);
		}

		/// <summary>
		/// This object and its children, as the scene holds them.
		/// </summary>
		internal List<GameObject> Tree ()
		{
			return Engine.Objects.Where (o => {
				for (Transform t = o.transform; t != null; t = t.parent)
					if (t.gameObject == this)
						return true;
				return false;
			}).ToList ();
		}

		public static GameObject Find (string name)
		{
			return Engine.Objects.FirstOrDefault (o => o.name == name && o.activeInHierarchy);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform {
			get { return gameObject.transform; }
		}

		public string tag {
			get { return gameObject.tag; }
		}

		public T GetComponent<T> ()
		{
			return gameObject.GetComponent<T> ();
		}

		internal Component Clone ()
		{
			return (Component)MemberwiseClone ();
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		/// <summary>
		/// Only activity follows the parent: positions are in the world.
		/// </summary>
		public Transform parent;

		public void Translate (Vector3 translation)
		{
			position = position + translation;
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		public void InvokeRepeating (string methodName, float time, float repeatRate)
		{
			Engine.Timers.Add (new Engine.Timer { script = this, method = methodName, due = Engine.Clock + time, rate = repeatRate });
		}

		public void CancelInvoke (string methodName)
		{
			Engine.Timers.RemoveAll (t => t.script == this && t.method == methodName);
		}

		public void StartCoroutine (IEnumerator routine)
		{
			Engine.Resume (this, routine);
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	/// <summary>
	/// An axis-aligned box of the given size, centred on its object.
	/// </summary>
	public class Collider2D : Component
	{
		public Vector2 size = new Vector2 (1, 1);

		/// <summary>
		/// Whether a box of the given size centred on the point overlaps this one.
		/// </summary>
		internal bool Touches (Vector3 point, Vector2 other)
		{
			return Math.Abs (point.x - transform.position.x) < (size.x + other.x) / 2 && Math.Abs (point.y - transform.position.y) < (size.y + other.y) / 2;
		}
	}

	/// <summary>
	/// Looks at the world from its origin, ScreenScale pixels to a unit.
	/// </summary>
	public class Camera : Component
	{
		public const float ScreenScale = 100;
		public Color backgroundColor;

		public static Camera main {
			get { return Engine.Active.Select (o => o.GetComponent<Camera> ()).FirstOrDefault (c => c != null); }
		}

		public Vector3 WorldToScreenPoint (Vector3 position)
		{
			return new Vector3 (position.x * ScreenScale, position.y * ScreenScale, position.z);
		}

		public Vector3 ScreenToWorldPoint (Vector3 position)
		{
			return new Vector3 (position.x / ScreenScale, position.y / ScreenScale, position.z);
		}
	}

	public class AudioClip : Object
	{
	}

	/// <summary>
	/// There is no sound device: a sound prints one line naming it.
	/// </summary>
	public class AudioSource : Component
	{
		public AudioClip clip;

		public void Play ()
		{
			PlayClipAtPoint (clip, transform.position);
		}

		public static void PlayClipAtPoint (AudioClip clip, Vector3 position)
		{
			Console.WriteLine ("Sound: " + clip?.name);
		}
	}

	public static class Application
	{
		public static string loadedLevelName;

		/// <summary>
		/// Scenes are not written: the name is recorded and printed.
		/// </summary>
		public static void LoadLevel (string name)
		{
			loadedLevelName = name;
			Console.WriteLine ("Scene loaded: " + name);
		}
	}

	public static class Resources
	{
		/// <summary>
		/// The prefabs that the host registered, by path.
		/// </summary>
		public static readonly Dictionary<string, Object> Registered = new Dictionary<string, Object> ();

		public static T Load<T> (string path) where T : Object
		{
			return Registered.TryGetValue (path, out Object found) ? found as T : null;
		}
	}

	public static class Time
	{
		public static float deltaTime;
	}

	public static class Input
	{
		public static Vector3 mousePosition { get; internal set; }
	}

	public static class Cursor
	{
		public static bool visible = true;
	}

	public static class Random
	{
		public static int Range (int min, int max)
		{
			return System.Random.Shared.Next (min, max);
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color (float r, float g, float b, float a = 1)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color red {
			get { return new Color (1, 0, 0); }
		}

		public static Color green {
			get { return new Color (0, 1, 0); }
		}

		public static Color yellow {
			get { return new Color (1, 0.92156863f, 0.015686275f); }
		}
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2 (float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z = 0)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 up { get { return new Vector3 (0, 1); } }
		public static Vector3 down { get { return new Vector3 (0, -1); } }
		public static Vector3 right { get { return new Vector3 (1, 0); } }
		public static Vector3 left { get { return new Vector3 (-1, 0); } }

		public static Vector3 operator + (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator - (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator * (Vector3 a, float d)
		{
			return new Vector3 (a.x * d, a.y * d, a.z * d);
		}

		public static implicit operator Vector3 (Vector2 v)
		{
			return new Vector3 (v.x, v.y);
		}
	}

	public struct Quaternion
	{
		public static Quaternion identity {
			get { return new Quaternion (); }
		}
	}

	[AttributeUsage (AttributeTargets.Field, AllowMultiple = true)]
	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute (string header)
		{
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text;
	}

	public class Slider : Component
	{
		public float value;
	}

	public class Image : Component
	{
		public Color color = new Color (1, 1, 1);
	}
}
