// Stand-in for the engine's keyboard input: a key the host pressed (Host.Press) reads as down during
// the next frame. The phone's back key is Escape.
namespace UnityEngine
{
	public static class Input
	{
		public static bool GetKeyDown (KeyCode key) { return Host.keys.Contains (key); }
	}
}
