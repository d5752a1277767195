// Stand-in for the engine's components and settings that this project reads and writes: an
// orthographic camera, placeholder sprites, 2D boxes and bodies (no forces or joints are simulated),
// audio that only writes what it would play, time, screen size and PlayerPrefs kept in memory.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum KeyCode { None, Escape }

	public static class Time
	{
		public static float deltaTime;
		public static float timeScale = 1;
		public static float fixedDeltaTime = 0.02f;
		public static float time { get { return (float)Host.now; } }
	}

	public static class Screen
	{
		public static int width = 1920;
		public static int height = 1080;
	}

	public static class Debug
	{
		public static void Log (object message) { Console.WriteLine (message); }
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5;
		public Rect rect = new Rect (0, 0, 1, 1);

		/// <summary>The active camera tagged MainCamera.</summary>
		public static Camera main {
			get { return Host.Active ().Where (go => go.tag == "MainCamera").Select (go => go.GetComponent<Camera> ()).FirstOrDefault (c => c != null); }
		}

		public float aspect { get { return rect.width * Screen.width / (rect.height * Screen.height); } }

		public Vector3 ViewportToWorldPoint (Vector3 v)
		{
			Vector3 p = transform.position;
			return new Vector3 (p.x + (v.x - 0.5f) * 2 * orthographicSize * aspect, p.y + (v.y - 0.5f) * 2 * orthographicSize, p.z + v.z);
		}

		public Vector3 ScreenToWorldPoint (Vector3 s)
		{
			return ViewportToWorldPoint (new Vector3 ((s.x - rect.x * Screen.width) / (rect.width * Screen.width), (s.y - rect.y * Screen.height) / (rect.height * Screen.height), s.z));
		}
	}

	/// <summary>A placeholder: a name and a size in world units.</summary>
	public class Sprite : Object
	{
		public Vector2 size;
		public Sprite (string name, float width, float height) { this.name = name; size = new Vector2 (width, height); }
	}

	public class Material : Object
	{
		public Material (string name) { this.name = name; }
	}

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
		public Color color = new Color (1, 1, 1, 1);
		public Material material;

		public Bounds bounds {
			get {
				Vector3 s = transform.localScale;
				Vector2 size = sprite == null ? new Vector2 () : sprite.size;
				return new Bounds { size = new Vector3 (size.x * Mathf.Abs (s.x), size.y * Mathf.Abs (s.y), 0) };
			}
		}
	}

	public class Collider2D : Behaviour
	{
		internal virtual bool Overlaps (Collider2D other) { return false; }
	}

	/// <summary>An axis-aligned box around the object's position, scaled by its localScale.</summary>
	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2 (1, 1);

		internal override bool Overlaps (Collider2D other)
		{
			BoxCollider2D box = other as BoxCollider2D;
			if (box == null) {
				return false;
			}
			Vector3 a = transform.position, b = box.transform.position;
			return Mathf.Abs (a.x - b.x) * 2 < Span (this, 0) + Span (box, 0)
				&& Mathf.Abs (a.y - b.y) * 2 < Span (this, 1) + Span (box, 1);
		}

		static float Span (BoxCollider2D c, int axis)
		{
			Vector3 s = c.transform.localScale;
			return axis == 0 ? c.size.x * Mathf.Abs (s.x) : c.size.y * Mathf.Abs (s.y);
		}
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float gravityScale = 1;
	}

	public class HingeJoint2D : Component
	{
		public bool autoConfigureConnectedAnchor = true;
	}

	public class SliderJoint2D : Component
	{
		public Vector2 connectedAnchor;
	}

	public class AudioClip : Object
	{
		public AudioClip (string name) { this.name = name; }
	}

	public class AudioListener : Behaviour
	{
		public static float volume = 1;
	}

	/// <summary>Writes what it would play, unless the listener's volume is 0.</summary>
	public class AudioSource : Behaviour
	{
		public void PlayOneShot (AudioClip clip, float volumeScale)
		{
			if (AudioListener.volume > 0) {
				Console.WriteLine ("sound: " + (clip == null ? "none" : clip.name) + " at " + volumeScale);
			}
		}
	}

	/// <summary>Keys kept in memory for the run; a missing key reads as 0 or "".</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, object> values = new Dictionary<string, object> ();

		public static int GetInt (string key) { object v; return values.TryGetValue (key, out v) && v is int ? (int)v : 0; }
		public static void SetInt (string key, int value) { values [key] = value; }
		public static string GetString (string key) { object v; return values.TryGetValue (key, out v) && v is string ? (string)v : ""; }
		public static void SetString (string key, string value) { values [key] = value; }
		public static void DeleteAll () { values.Clear (); }
	}
}
