// Stand-in for the Unity player loop: holds the scene's objects and runs frames (Start, trigger
// contacts of 2D boxes, Update, coroutines, destroys). It is what the example and the tests drive;
// it renders nothing and simulates no forces, joints or gravity.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		internal static List<GameObject> objects = new List<GameObject> ();
		static List<(GameObject go, double at)> doomed = new List<(GameObject, double)> ();
		static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)> ();
		internal static HashSet<KeyCode> keys = new HashSet<KeyCode> ();
		internal static double now;
		internal static long frame;

		/// <summary>Set by Application.Quit; the example stops reading commands.</summary>
		public static bool QuitRequested { get; internal set; }

		/// <summary>Everything back to a fresh start: no objects, time 0, empty prefs, services off.</summary>
		public static void Reset ()
		{
			objects.Clear ();
			doomed.Clear ();
			touching.Clear ();
			keys.Clear ();
			now = 0;
			frame = 0;
			Time.timeScale = 1;
			Time.deltaTime = 0;
			Time.fixedDeltaTime = 0.02f;
			Screen.width = 1920;
			Screen.height = 1080;
			AudioListener.volume = 1;
			QuitRequested = false;
			PlayerPrefs.DeleteAll ();
			Social.Reset ();
			UnityEngine.Advertisements.Advertisement.Reset ();
		}

		/// <summary>Takes an object out of the scene into the assets: no messages, never found.</summary>
		public static GameObject Prefab (GameObject go)
		{
			go.inScene = false;
			objects.Remove (go);
			return go;
		}

		/// <summary>The host's key press: Input.GetKeyDown sees it during the next frame.</summary>
		public static void Press (KeyCode key) { keys.Add (key); }

		internal static IEnumerable<GameObject> Active ()
		{
			return objects.Where (go => go.activeSelf && !go.destroyed).ToList ();
		}

		public static void Run (float seconds)
		{
			for (int i = 0; i < Mathf.RoundToInt (seconds * 60); i++) {
				Frame ();
			}
		}

		public static void Frame (float dt = 1f / 60f)
		{
			frame++;
			Time.deltaTime = dt * Time.timeScale;
			now += Time.deltaTime;
			foreach (MonoBehaviour mb in Behaviours ()) {
				if (!mb.started && mb.enabled && mb.gameObject.activeSelf) {
					mb.started = true;
					mb.Send ("Start");
				}
			}
			Physics ();
			foreach (MonoBehaviour mb in Behaviours ()) {
				if (mb.started && mb.enabled && mb.gameObject.activeSelf && !mb.gameObject.destroyed) {
					mb.Send ("Update");
				}
			}
			foreach (Coroutine c in objects.SelectMany (go => go.components.OfType<MonoBehaviour> ()).SelectMany (mb => mb.coroutines).ToList ()) {
				if (c.owner.coroutines.Contains (c) && now >= c.resumeAt - 1e-6 && frame > c.resumeFrame) {
					Step (c);
				}
			}
			foreach (var d in doomed.Where (d => now >= d.at - 1e-6).ToList ()) {
				doomed.Remove (d);
				d.go.destroyed = true;
				objects.Remove (d.go);
				foreach (MonoBehaviour mb in d.go.components.OfType<MonoBehaviour> ()) {
					mb.StopAllCoroutines ();
				}
			}
			keys.Clear ();
		}

		static List<MonoBehaviour> Behaviours ()
		{
			return objects.Where (go => go.activeSelf).SelectMany (go => go.components.OfType<MonoBehaviour> ()).ToList ();
		}

		/// <summary>Moves bodies by their velocity, then sends OnTriggerEnter2D for boxes that newly overlap.</summary>
		static void Physics ()
		{
			List<(Collider2D collider, bool body)> colliders = new List<(Collider2D, bool)> ();
			foreach (GameObject go in Active ()) {
				Rigidbody2D rb = go.GetComponent<Rigidbody2D> ();
				if (rb != null) {
					go.transform.position = go.transform.position + (Vector3)(rb.velocity * Time.deltaTime);
				}
				colliders.AddRange (go.components.OfType<Collider2D> ().Where (c => c.enabled).Select (c => (c, rb != null)));
			}
			HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)> ();
			for (int i = 0; i < colliders.Count; i++) {
				for (int j = i + 1; j < colliders.Count; j++) {
					Collider2D a = colliders [i].collider, b = colliders [j].collider;
					if (a.gameObject == b.gameObject || !(colliders [i].body || colliders [j].body) || !a.Overlaps (b)) {
						continue;
					}
					now.Add ((a, b));
					if (!touching.Contains ((a, b))) {
						Enter (a, b);
						Enter (b, a);
					}
				}
			}
			touching = now;
		}

		static void Enter (Collider2D self, Collider2D other)
		{
			foreach (MonoBehaviour mb in self.gameObject.components.OfType<MonoBehaviour> ().ToList ()) {
				if (!self.gameObject.activeSelf || self.gameObject.destroyed) {
					return;
				}
				mb.Send ("OnTriggerEnter2D", other);
			}
		}

		/// <summary>Resumes a coroutine and schedules it by what it yields next.</summary>
		internal static void Step (Coroutine c)
		{
			bool more;
			try {
				more = c.routine.MoveNext ();
			} catch {
				c.owner.coroutines.Remove (c);
				throw;
			}
			if (!more) {
				c.owner.coroutines.Remove (c);
				return;
			}
			WaitForSeconds wait = c.routine.Current as WaitForSeconds;
			c.resumeAt = wait == null ? 0 : now + wait.seconds;
			c.resumeFrame = frame;
		}

		internal static void Destroy (GameObject go, float t)
		{
			doomed.Add ((go, now + t));
		}

		/// <summary>
		/// A copy of the object in the scene; fields that point at the original or its components
		/// point at the copy's. OnEnable runs if the copy is active.
		/// </summary>
		internal static GameObject Clone (GameObject source, Vector3 position, Quaternion rotation)
		{
			GameObject go = new GameObject { name = source.name + "(Clone)", tag = source.tag };
			Dictionary<object, object> map = new Dictionary<object, object> { { source, go } };
			foreach (Component c in source.components) {
				Component copy = c.CloneFor (go);
				go.components.Add (copy);
				map [c] = copy;
			}
			go.transform = (Transform)map [source.transform];
			go.transform.position = position;
			go.transform.rotation = rotation;
			foreach (Component copy in go.components) {
				for (Type t = copy.GetType (); t != typeof (Component); t = t.BaseType) {
					foreach (FieldInfo f in t.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
						object value = f.GetValue (copy);
						if (value != null && !f.FieldType.IsValueType && map.ContainsKey (value)) {
							f.SetValue (copy, map [value]);
						}
					}
				}
			}
			objects.Add (go);
			go.SetActive (false);
			go.SetActive (source.activeSelf);
			return go;
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}
}
