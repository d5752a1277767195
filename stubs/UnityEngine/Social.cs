// Stand-in for Google Play Games behind the engine's Social API. Until PlayGamesPlatform.Activate
// every sign-in answers false; after it, Authenticate signs the local user in. Scores are kept per
// board while signed in, and the leaderboard and achievements screens are written as lines.
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		bool authenticated { get; }
		void Authenticate (Action<bool> callback);
	}
}

namespace UnityEngine
{
	public static class Social
	{
		class LocalUser : ILocalUser
		{
			public bool authenticated { get; set; }
			public void Authenticate (Action<bool> callback)
			{
				authenticated = active;
				callback (authenticated);
			}
		}

		static LocalUser user = new LocalUser ();
		static Dictionary<string, long> boards = new Dictionary<string, long> ();
		internal static bool active;

		public static ILocalUser localUser { get { return user; } }

		internal static void Reset ()
		{
			active = false;
			user.authenticated = false;
			boards.Clear ();
		}

		public static void ReportScore (long score, string board, Action<bool> callback)
		{
			if (user.authenticated) {
				long best;
				boards [board] = boards.TryGetValue (board, out best) && best > score ? best : score;
			}
			callback (user.authenticated);
		}

		public static void ShowLeaderboardUI ()
		{
			if (!user.authenticated) {
				Console.WriteLine ("leaderboard: not signed in");
				return;
			}
			Console.WriteLine ("leaderboard:" + (boards.Count == 0 ? " no scores" : ""));
			foreach (KeyValuePair<string, long> board in boards) {
				Console.WriteLine ("  " + board.Key + ": " + board.Value);
			}
		}

		public static void ShowAchievementsUI ()
		{
			Console.WriteLine (user.authenticated ? "achievements: none unlocked" : "achievements: not signed in");
		}
	}
}

namespace GooglePlayGames
{
	public static class PlayGamesPlatform
	{
		public static void Activate () { UnityEngine.Social.active = true; }
	}
}
