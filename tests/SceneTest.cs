using System;
using System.IO;
using UnityEngine;
using Xunit;

// The stand-in engine is static state: one test at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>A fresh engine, a fixed random seed, and what the game writes captured in Out.</summary>
public abstract class SceneTest : IDisposable {
	readonly TextWriter console = Console.Out;
	protected readonly StringWriter Out = new StringWriter ();

	protected SceneTest () {
		Host.Reset ();
		UnityEngine.Random.InitState (3);
		Console.SetOut (Out);
	}

	public void Dispose () { Console.SetOut (console); }

	/// <summary>
	/// Drops a copy of one of the scene's prefabs onto the ball: a frame for its Start to place it,
	/// then it is put on the ball and the next frame's physics makes the contact.
	/// </summary>
	protected static GameObject Touch (Scene s, GameObject prefab) {
		GameObject thing = UnityEngine.Object.Instantiate (prefab);
		Host.Frame ();
		thing.transform.position = s ["Player"].transform.position;
		Host.Frame ();
		return thing;
	}

	protected static int Count (string tag) { return GameObject.FindGameObjectsWithTag (tag).Length; }
}
