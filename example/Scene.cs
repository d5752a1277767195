// The host's part of a scene: what a scene file would hold (objects, components, field values,
// button onClick lists) built in code with blank placeholder sprites, plus the player's taps.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class SceneBuilding {
	/// <summary>Adds a component and sets its fields, the way the inspector holds them.</summary>
	public static GameObject Add<T> (this GameObject go, Action<T> set = null) where T : Component, new() {
		T c = go.AddComponent<T> ();
		if (set != null) {
			set (c);
		}
		return go;
	}
}

/// <summary>
/// Stands in for a panel's children: the scenes here are flat, so turning a panel on turns on what
/// it holds.
/// </summary>
public class Panel : MonoBehaviour {
	public GameObject[] Children;

	void OnEnable () {
		foreach (GameObject child in Children) {
			child.SetActive (true);
		}
	}
}

public partial class Scene {
	public readonly Dictionary<string, GameObject> Objects = new Dictionary<string, GameObject> ();
	readonly List<GameObject> startActive = new List<GameObject> ();
	public const int HowManyChars = 36;
	// CameraWidth keeps the world this wide on either side of the centre.
	public const float HalfWidth = 12f * 16 / 9;

	public GameObject this [string name] { get { return Objects [name]; } }
	public T Get<T> (string name) { return Objects [name].GetComponent<T> (); }

	/// <summary>A scene object: built inactive, turned on by Activate when on is set.</summary>
	public GameObject Make (string name, string tag = "Untagged", float w = 0, float h = 0, bool on = true, bool collider = false) {
		GameObject go = Dress (new GameObject (name) { tag = tag }, w, h, collider);
		go.SetActive (false);
		Objects [name] = go;
		if (on) {
			startActive.Add (go);
		}
		return go;
	}

	/// <summary>An asset that the scripts instantiate.</summary>
	public static GameObject Prefab (string name, string tag, float w, float h, bool collider = true) {
		return Dress (Host.Prefab (new GameObject (name) { tag = tag }), w, h, collider);
	}

	static GameObject Dress (GameObject go, float w, float h, bool collider) {
		if (w > 0) {
			go.AddComponent<SpriteRenderer> ().sprite = new Sprite (go.name, w, h);
		}
		if (collider) {
			go.AddComponent<BoxCollider2D> ().size = new Vector2 (w, h);
		}
		return go;
	}

	public static GameObject Effect (string name, float w = 1) {
		return Prefab (name, "Effect", w, w, false).Add<DestroyByTime> (d => d.lifetime = 1);
	}

	public GameObject Button (string name, bool on, params UnityAction[] clicks) {
		GameObject go = Make (name, "Untagged", 0, 0, on).Add<Image> ().Add<Button> ();
		foreach (UnityAction click in clicks) {
			go.GetComponent<Button> ().onClick.AddListener (click);
		}
		return go;
	}

	public GameObject PanelOf (string name, params string[] children) {
		return Make (name, "Untagged", 0, 0, false).Add<Panel> (p => p.Children = children.Select (c => Objects [c]).ToArray ());
	}

	public GameObject Label (string name, string text, bool on = true) {
		return Make (name, "Untagged", 0, 0, on).Add<Text> (t => t.text = text);
	}

	public void Show (params string[] names) { foreach (string n in names) Objects [n].SetActive (true); }
	public void Hide (params string[] names) { foreach (string n in names) Objects [n].SetActive (false); }

	/// <summary>Turns on what the scene starts with, in the order it was built, and runs its first frame.</summary>
	public Scene Activate () {
		foreach (GameObject go in startActive) {
			go.SetActive (true);
		}
		Host.Frame ();
		return this;
	}

	/// <summary>A touch on a button: null when it was clicked, else what stopped it.</summary>
	public string Tap (string name) {
		GameObject go;
		if (!Objects.TryGetValue (name, out go) || !go.activeSelf || go.GetComponent<Button> () == null) {
			return "no button called " + name + " on screen";
		}
		if (!go.GetComponent<Button> ().interactable) {
			return name + " is locked";
		}
		if (!Object.FindObjectsOfType<StandaloneInputModule> ().Any (m => m.enabled)) {
			return "input is off: the tap reaches no button";
		}
		go.GetComponent<Button> ().onClick.Invoke ();
		return null;
	}

	/// <summary>
	/// Physics and touch are not rebuilt: the ball is put at world x. With y, the fingers are
	/// dragged to that height first, a frame lets their scripts clamp it, and the line and the
	/// ball, keeping its place on the line, follow them.
	/// </summary>
	public string Slide (float x, float? y = null) {
		Transform ball = Objects ["Player"].transform, line = Objects ["Line"].transform;
		if (!ball.gameObject.activeSelf) {
			return "the ball is not in play";
		}
		if (y != null) {
			float onLine = ball.position.y - line.position.y;
			foreach (Transform finger in new[] { Objects ["FingerLeft"].transform, Objects ["FingerRight"].transform }) {
				finger.position = new Vector3 (finger.position.x, y.Value, finger.position.z);
			}
			Host.Frame ();
			line.position = new Vector3 (line.position.x, Objects ["FingerLeft"].transform.position.y, line.position.z);
			ball.position = new Vector3 (ball.position.x, line.position.y + onLine, ball.position.z);
		}
		ball.position = new Vector3 (x, ball.position.y, ball.position.z);
		return "the ball is at " + (Vector2)ball.position + (ball.gameObject.activeSelf ? "" : ", out of play");
	}

	public string Look () {
		List<string> lines = new List<string> ();
		foreach (GameObject go in Object.FindObjectsOfType<Transform> ().Select (t => t.gameObject)) {
			SpriteRenderer sr = go.GetComponent<SpriteRenderer> ();
			Text text = go.GetComponent<Text> ();
			Button button = go.GetComponent<Button> ();
			Image image = go.GetComponent<Image> ();
			if (button != null) {
				lines.Add ("[" + go.name + "]" + (button.interactable ? "" : " locked") + (image.sprite == null ? "" : " " + image.sprite.name));
			} else if (text != null) {
				lines.Add (go.name + ": \"" + text.text + "\"");
			} else if (sr != null && sr.sprite != null) {
				lines.Add (go.name + " at " + (Vector2)go.transform.position + ": " + sr.sprite.name);
			} else if (image != null && image.sprite != null) {
				lines.Add (go.name + ": " + image.sprite.name + string.Format (", filled {0:0.##}", image.fillAmount));
			}
		}
		return string.Join (Environment.NewLine, lines);
	}

	/// <summary>What both scenes share: camera, input, sounds, mountains, fingers, line and the ball.</summary>
	void Common () {
		Make ("Main Camera", "MainCamera").Add<Camera> ().Add<CameraWidth> ().Add<ControllingCameraAspectScript> ();
		this ["Main Camera"].transform.position = new Vector3 (0, 0, -10);
		Make ("EventSystem").Add<StandaloneInputModule> ().Add<DisableDefaultInput> ().Add<Quit> ();
		Make ("Sounds", "PlaySounds").Add<AudioSource> ().Add<PlaySounds> (p => {
			p.Blast = new AudioClip ("blast");
			p.EnemyBlast = new AudioClip ("enemy blast");
			p.audioI = p.GetComponent<AudioSource> ();
		});
		GameObject[] mounts = Enumerable.Range (0, 4).Select (i => Make ("Mount" + i, "Untagged", 40, 6)).ToArray ();
		GameObject[] flares = Enumerable.Range (0, 2).Select (i => Make ("Flare" + i, "Untagged", 8, 8)).ToArray ();
		GameObject glows = Make ("Glows", "Untagged", 40, 4);
		Make ("ParallaxReturner", "Untagged", 0, 0, false).Add<ParallaxReturner> (p => {
			p.speed = 10;
			p.Mounts = mounts;
			p.Flares = flares;
			p.Glows = glows;
		});
		Make ("FingerLeft", "Untagged", 1, 2, false).Add<HingeJoint2D> ().Add<LeftFingerPlace> (f => f.FingerLeft = f.gameObject);
		Make ("FingerRight", "Untagged", 1, 2, false).Add<HingeJoint2D> ().Add<RightFingerPlace> (f => f.FingerRight = f.gameObject);
		Make ("Line", "Untagged", 2 * HalfWidth, 0.2f, false).Add<Placer> (p => p.zPlace = 2.4f);
		Make ("TriCatcher", "Untagged", 0, 0, false);
		Make ("BlastSound", "Untagged", 0, 0, false);
		Make ("Player", "Player", 0.8f, 0.8f, false, true).Add<Placer> (p => {
			p.yPlace = -1;
			p.zPlace = 2.5f;
		}).Add<Rigidbody2D> ().Add<SliderJoint2D> ().Add<AudioSource> ()
			.Add<CharHandler> ().Add<CharTurner> ().Add<CharChooseSpriteGame> (c => c.Chars = Chars)
			.Add<Parallax> (p => {
				p.Mounts = mounts;
				p.Flares = flares;
				p.Glows = glows;
			});
	}

	public static readonly Sprite[] Chars = Enumerable.Range (0, HowManyChars).Select (i => new Sprite ("char" + i, 0.8f, 0.8f)).ToArray ();
	public readonly GameObject Puff = Effect ("Puff");

	/// <summary>
	/// What the new-character roll shows after 3 s; the roll itself runs in the OnEnable of the
	/// panel object "NewCharRoll", which the caller makes.
	/// </summary>
	void NewCharacterPanel (UnityAction back) {
		Make ("NewCharacter", "Untagged", 0.8f, 0.8f, false).Add<CharChooseSpriteGame> (c => c.Chars = Chars);
		Button ("SetNew", false, () => Hide ("NewCharRoll", "NewCharacter", "SetNew", "BackNew"), back);
		Button ("BackNew", false, () => Hide ("NewCharRoll", "NewCharacter", "SetNew", "BackNew"), back).tag = "BackButton";
	}

	/// <summary>The standard body of a falling pickup or obstacle.</summary>
	public GameObject Faller (string name, string tag, float size, float speed, float delta = 0, float scaleSpeed = 0) {
		return Prefab (name, tag, size, size).Add<CircleMover> (m => {
			m.Yspeed = speed;
			m.delta = delta;
			m.Xspeed = 2;
			m.ScaleSpeed = scaleSpeed;
			m.BlastEffect = Puff;
		}).Add<DestroyByTime> (d => d.lifetime = 8);
	}

	public GameObject[] CircleSet (float speed) {
		return Enumerable.Range (0, 8).Select (i => Faller ("Circle" + i, "Enemy", 0.4f, speed + i * 0.5f, i * 0.1f, 3)).ToArray ();
	}
}
