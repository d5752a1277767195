// Stand-in for the phone's application services: OpenURL writes the address it would open, Quit
// writes a line and tells the host to stop; neither leaves this process.
using System;

namespace UnityEngine
{
	public static class Application
	{
		public static void OpenURL (string url) { Console.WriteLine ("open url: " + url); }

		public static void Quit ()
		{
			Console.WriteLine ("application quit");
			Host.QuitRequested = true;
		}
	}
}
