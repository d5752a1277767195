// Stand-in for Unity Ads: there is no ad network here, so no placement is ready unless a test's
// own call makes it so.
using System.Collections.Generic;

namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		static HashSet<string> ready = new HashSet<string> ();

		public static bool IsReady (string placementId) { return ready.Contains (placementId); }

		/// <summary>For tests only.</summary>
		public static void MakeReadyForTest (string placementId) { ready.Add (placementId); }

		internal static void Reset () { ready.Clear (); }
	}
}
