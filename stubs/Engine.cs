// Stand-in for the Unity engine's player loop, not Unity itself: it holds the scene, sends the scripts
// their messages by name as Unity does, and runs frames for the host that plays the scene.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal class Timer
		{
			public MonoBehaviour script;
			/// <summary>
			/// An invoke's method, or null for a coroutine.
			/// </summary>
			public string method;
			public IEnumerator routine;
			public double due;
			public float rate;
		}

		internal static readonly List<GameObject> Objects = new List<GameObject> ();
		internal static readonly List<GameObject> Doomed = new List<GameObject> ();
		internal static readonly List<Timer> Timers = new List<Timer> ();
		internal static double Clock;
		static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)> ();
		static GameObject pressed;
		static bool held, wasHeld;

		/// <summary>
		/// The objects that are active in the hierarchy, in the order they were made.
		/// </summary>
		public static List<GameObject> Active {
			get { return Objects.Where (o => o.activeInHierarchy).ToList (); }
		}

		/// <summary>
		/// A GameObject kept out of the scene until Instantiate copies it in.
		/// </summary>
		public static GameObject Prefab (string name)
		{
			return new GameObject (name, false);
		}

		/// <summary>
		/// Moves the mouse to a screen point, with its button held or not; the next frame acts on it.
		/// </summary>
		public static void Mouse (Vector3 screenPoint, bool down)
		{
			Input.mousePosition = screenPoint;
			held = down;
		}

		/// <summary>
		/// Empties the scene, the clock and the registered prefabs.
		/// </summary>
		public static void Clear ()
		{
			Objects.Clear ();
			Doomed.Clear ();
			Timers.Clear ();
			touching.Clear ();
			Resources.Registered.Clear ();
			Clock = 0;
			pressed = null;
			held = wasHeld = false;
		}

		public static void Frame (float deltaTime)
		{
			Time.deltaTime = deltaTime;
			Clock += deltaTime;
			foreach (MonoBehaviour script in All<MonoBehaviour> ())
				if (!script.started && script.gameObject.activeInHierarchy) {
					script.started = true;
					Send (script, "Start");
					Send (script, "Main");
				}
			Collide ();
			Click ();
			foreach (MonoBehaviour script in All<MonoBehaviour> ())
				if (script.started && script.gameObject.activeInHierarchy)
					Send (script, "Update");
			foreach (Timer invoke in Timers.Where (t => t.routine == null).ToList ())
				while (Timers.Contains (invoke) && invoke.due <= Clock + 1e-6) {
					invoke.due += invoke.rate;
					Send (invoke.script, invoke.method);
				}
			foreach (Timer routine in Timers.Where (t => t.routine != null && t.due <= Clock + 1e-6).ToList ())
				if (Timers.Remove (routine))
					Resume (routine.script, routine.routine);
			while (Doomed.Count > 0) {
				List<GameObject> tree = Doomed [0].Tree ();
				Doomed.RemoveAt (0);
				foreach (GameObject o in tree.Where (o => o.activeInHierarchy).ToList ())
					Switch (o, false);
				foreach (GameObject o in tree) {
					o.inScene = false;
					Objects.Remove (o);
					Timers.RemoveAll (t => t.script.gameObject == o);
				}
			}
		}

		/// <summary>
		/// The components of a type on the objects that are active in the hierarchy.
		/// </summary>
		static List<T> All<T> ()
		{
			return Active.SelectMany (o => o.components.OfType<T> ()).ToList ();
		}

		static void Send (MonoBehaviour script, string message, params object[] args)
		{
			script.GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke (script, BindingFlags.DoNotWrapExceptions, null, args, null);
		}

		static void Tell (GameObject o, string message, params object[] args)
		{
			foreach (MonoBehaviour script in o.components.OfType<MonoBehaviour> ().ToList ())
				Send (script, message, args);
		}

		/// <summary>
		/// OnTriggerEnter2D goes to both objects of each pair of active colliders that begins to overlap.
		/// </summary>
		static void Collide ()
		{
			List<Collider2D> boxes = All<Collider2D> ();
			HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)> ();
			for (int i = 0; i < boxes.Count; i++)
				for (int j = i + 1; j < boxes.Count; j++)
					if (boxes [i].Touches (boxes [j].transform.position, boxes [j].size) && now.Add ((boxes [i], boxes [j])) && !touching.Contains ((boxes [i], boxes [j]))) {
						Tell (boxes [i].gameObject, "OnTriggerEnter2D", boxes [j]);
						Tell (boxes [j].gameObject, "OnTriggerEnter2D", boxes [i]);
					}
			touching = now;
		}

		/// <summary>
		/// A press goes to the object whose collider holds the mouse; an object that is destroyed or
		/// deactivated meanwhile gets no more of it.
		/// </summary>
		static void Click ()
		{
			if (pressed != null && (!pressed.activeInHierarchy || Doomed.Contains (pressed)))
				pressed = null;
			if (held && !wasHeld) {
				Vector3 point = Camera.main.ScreenToWorldPoint (Input.mousePosition);
				pressed = All<Collider2D> ().FirstOrDefault (c => c.Touches (point, new Vector2 ()))?.gameObject;
				if (pressed != null)
					Tell (pressed, "OnMouseDown");
			} else if (pressed != null && held) {
				Tell (pressed, "OnMouseDrag");
			} else if (pressed != null) {
				Tell (pressed, "OnMouseUp");
				pressed = null;
			}
			wasHeld = held;
		}

		internal static void Attach (GameObject o, Component component)
		{
			component.gameObject = o;
			o.components.Add (component);
			if (component is MonoBehaviour script && o.activeInHierarchy)
				Send (script, "OnEnable");
		}

		/// <summary>
		/// OnEnable or OnDisable to the object's scripts; its coroutines stop when it stops being active.
		/// </summary>
		internal static void Switch (GameObject o, bool active)
		{
			if (!active)
				Timers.RemoveAll (t => t.routine != null && t.script.gameObject == o);
			Tell (o, active ? "OnEnable" : "OnDisable");
		}

		/// <summary>
		/// Runs a coroutine to its next yield; a WaitForSeconds sets when it goes on.
		/// </summary>
		internal static void Resume (MonoBehaviour script, IEnumerator routine)
		{
			if (routine.MoveNext ())
				Timers.Add (new Timer { script = script, routine = routine, due = Clock + ((routine.Current as WaitForSeconds)?.seconds ?? 0) });
		}

		/// <summary>
		/// A copy of the object and its scripts, their fields as they are, in the scene and active.
		/// </summary>
		internal static GameObject Copy (GameObject original, Vector3 position)
		{
			GameObject copy = new GameObject (original.name + "(Clone)") { tag = original.tag };
			copy.transform.position = position;
			foreach (Component component in original.components.Skip (1))
				Attach (copy, component.Clone ());
			return copy;
		}
	}
}
