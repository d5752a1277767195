/*
 * Checks the game's rules by building an Endless or Levels scene and driving it. Each test taps
 * named buttons, steps frames with Host and drops prefab copies onto the ball with Touch. It then
 * checks which objects are active, saved PlayerPrefs values and UI text. PlayerPrefs values set
 * before a scene is built act as saved progress that the scene reads. Spawned records the order in
 * which objects appear, and WinLevel starts a level and finishes it.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

/// <summary>The rules and branches the jobs rest on.</summary>
public class RuleTests : SceneTest {
	/// <summary>Runs the game and lists the names of the objects that appear, in order.</summary>
	static List<string> Spawned (float seconds) {
		// Seeding the set with every transform already present means only later objects are
		// reported. seen.Add returns true only on a transform's first addition, so the Where
		// filter passes each new object exactly once.
		HashSet<Transform> seen = new HashSet<Transform> (Object.FindObjectsOfType<Transform> ());
		List<string> names = new List<string> ();
		// Steps seconds * 60 frames, so Spawned(70) runs 4200 frames.
		for (int i = 0; i < seconds * 60; i++) {
			Host.Frame ();
			names.AddRange (Object.FindObjectsOfType<Transform> ().Where (seen.Add).Select (t => t.gameObject.name));
		}
		return names;
	}

	static void WinLevel (Scene s, int level) {
		Assert.Null (s.Tap ("Level" + level));
		// Runs 1.1 s so the level has started before its Finish prefab is dropped on the ball.
		Host.Run (1.1f);
		Touch (s, s.Get<SpawnLevels> ("Spawner").Finish);
	}

	[Fact]
	public void SpawnBringsABonusEverySixthWaveAndOtherCirclesFromWaveEighteen () {
		Scene s = Scene.Endless ();
		s.Show ("Spawner");
		string[] bonuses = s.Get<Spawn> ("Spawner").Bonuses.Select (b => b.name + "(Clone)").ToArray ();
		List<int> bonusWaves = new List<int> ();
		Dictionary<int, List<string>> circles = new Dictionary<int, List<string>> ();
		// Starts at -1 so the first TriFast opens wave 0, and each later TriFast opens the next
		// wave.
		int wave = -1;
		foreach (string name in Spawned (70)) {
			if (name == "TriFast(Clone)") {
				circles [++wave] = new List<string> ();
			} else if (bonuses.Contains (name)) {
				// A bonus seen after wave w's TriFast is recorded as wave w + 1.
				bonusWaves.Add (wave + 1);
			} else if (name.StartsWith ("Circle")) {
				circles [wave].Add (name);
			}
		}
		// The first six bonuses fall six waves apart, starting at wave 2.
		Assert.Equal (new[] { 2, 8, 14, 20, 26, 32 }, bonusWaves.Take (6));
		// Above 36 guarantees waves 0 to 35 exist for the index checks below.
		Assert.True (wave > 36);
		// Waves 0 to 17 hold only Circle0.
		Assert.All (Enumerable.Range (0, 18).SelectMany (w => circles [w]), c => Assert.Equal ("Circle0(Clone)", c));
		// From wave 18, each wave starts with Circle0, and its second circle is one of the other
		// three.
		foreach (int w in Enumerable.Range (18, 18)) {
			Assert.Equal ("Circle0(Clone)", circles [w] [0]);
			Assert.Contains (circles [w] [1], new[] { "Circle1(Clone)", "Circle2(Clone)", "Circle3(Clone)" });
		}
	}

	[Fact]
	public void SpawnLevelsSavesTheLevelAtItsStartAndSpawnsNothingPastTwenty () {
		Scene s = Scene.Levels ();
		s.Show ("Spawner");
		SpawnLevels spawner = s.Get<SpawnLevels> ("Spawner");
		// With the saved level at 20, the next level would be 21, past the last one. So nothing
		// spawns within 5 s and the save is left unchanged.
		PlayerPrefs.SetInt ("CurrentLevel", 20);
		spawner.SpawnNextLevel ();
		Assert.Empty (Spawned (5));
		Assert.Equal (20, PlayerPrefs.GetInt ("CurrentLevel"));

		spawner.SpawnLevel (4);
		// The level is saved between 0.9 s and 1.1 s after SpawnLevel, not at the call itself.
		Host.Run (0.9f);
		Assert.Equal (20, PlayerPrefs.GetInt ("CurrentLevel"));
		Host.Run (0.2f);
		Assert.Equal (4, PlayerPrefs.GetInt ("CurrentLevel"));
		// One object tagged Tri, traced by the Count helper.
		Assert.Equal (1, Count ("Tri"));
	}

	[Fact]
	public void FrontierMovesOnlyOnItsOwnLevelAndEveryThirdOffersAFreeCharacter () {
		// HowManyLevels is the frontier. Winning level 1, below a frontier of 3, leaves it alone
		// but still shows Next.
		PlayerPrefs.SetInt ("HowManyLevels", 3);
		Scene s = Scene.Levels ();
		s.Tap ("Levels");
		WinLevel (s, 1);
		Assert.Equal (3, PlayerPrefs.GetInt ("HowManyLevels"));
		Assert.True (s ["Next"].activeSelf);
		Assert.False (s ["FreeChar"].activeSelf);

		s.Tap ("ToLevels");
		// Winning level 3 moves the frontier to 4 and offers a free character; winning level 4
		// moves it to 5 without an offer.
		WinLevel (s, 3);
		Assert.Equal (4, PlayerPrefs.GetInt ("HowManyLevels"));
		Assert.True (s ["FreeChar"].activeSelf);

		s.Tap ("ToLevels");
		WinLevel (s, 4);
		Assert.Equal (5, PlayerPrefs.GetInt ("HowManyLevels"));
		Assert.False (s ["FreeChar"].activeSelf);

		// With every character open there is nothing to offer; character 0 is open without its key.
		PlayerPrefs.SetInt ("HowManyLevels", 6);
		// Unlocks characters 1 up to HowManyChars - 1.
		for (int i = 1; i < Scene.HowManyChars; i++) {
			PlayerPrefs.SetInt ("character" + i, 1);
		}
		s.Tap ("ToLevels");
		WinLevel (s, 6);
		Assert.False (s ["FreeChar"].activeSelf);

		// Winning level 20 at the frontier shows AllClear instead of Next and still moves the
		// frontier, here to 21.
		PlayerPrefs.SetInt ("HowManyLevels", 20);
		s.Tap ("ToLevels");
		WinLevel (s, 20);
		Assert.True (s ["AllClear"].activeSelf);
		Assert.False (s ["Next"].activeSelf);
		Assert.Equal (21, PlayerPrefs.GetInt ("HowManyLevels"));
	}

	[Fact]
	public void BonusesEndTogetherFifteenSecondsAfterTheFirstAndTheMagnifierRestoresTheSize () {
		Scene s = Scene.Endless ();
		s.Tap ("Play");
		s.Hide ("Spawner");
		Spawn spawn = s.Get<Spawn> ("Spawner");
		Transform ball = s ["Player"].transform;
		Touch (s, spawn.Bonuses [1]);
		Touch (s, spawn.Bonuses [4]);
		Touch (s, spawn.Bonuses [4]);
		Touch (s, spawn.Bonuses [3]);
		// After these four pickups, the ball's scale is 1.3.
		Assert.Equal (1.3f, ball.localScale.x, 3);
		// At 14.5 s after the first pickup, the bonuses still hold, so one Tri scores 2.
		Host.Run (14.5f);
		Touch (s, spawn.Tri);
		Assert.Equal ("2", s.Get<Text> ("Score").text);

		// By 15.1 s all of them have ended at once. The scale returns to 2, x2Ring is off, a Tri
		// adds one point and a circle ends the run.
		Host.Run (0.6f);
		Assert.Equal (2f, ball.localScale.x, 3);
		Assert.False (s ["x2Ring"].activeSelf);
		Touch (s, spawn.Tri);
		Assert.Equal ("3", s.Get<Text> ("Score").text);
		Touch (s, spawn.Circles [0]);
		Assert.False (s ["Player"].activeSelf);
	}

	[Fact]
	public void ShieldIsSpentOnAHitAndInvulnerabilityIsNot () {
		Scene s = Scene.Endless ();
		Spawn spawn = s.Get<Spawn> ("Spawner");
		s.Tap ("Play");
		s.Hide ("Spawner");
		Touch (s, spawn.Bonuses [2]);
		Assert.True (s ["ShieldRing"].activeSelf);
		// The first hit spends the shield and the ball survives; the second hit ends the run.
		Touch (s, spawn.Circles [0]);
		Assert.True (s ["Player"].activeSelf);
		Assert.False (s ["ShieldRing"].activeSelf);
		Touch (s, spawn.Circles [0]);
		Assert.False (s ["Player"].activeSelf);

		s.Tap ("Retry");
		s.Hide ("Spawner");
		// With this bonus, two hits in a row leave the player active.
		Touch (s, spawn.Bonuses [3]);
		Touch (s, spawn.Circles [0]);
		Touch (s, spawn.Circles [0]);
		Assert.True (s ["Player"].activeSelf);
	}

	[Fact]
	public void BossCoreComesInOnlyOnTheSecondDeadPartThenTurnsTheShooters () {
		Scene s = Scene.Levels ();
		s.Get<SpawnBoss1> ("BossSpawner").SpawnBossParts (0);
		Host.Frame ();
		GameObject core = GameObject.FindGameObjectWithTag ("BossMain");
		float above = core.transform.position.y;
		// One dead part leaves the core where it was for 2 s.
		core.GetComponent<Boss1MainPartHandler> ().DeadPart ();
		Host.Run (2);
		Assert.Equal (above, core.transform.position.y);

		core.GetComponent<Boss1MainPartHandler> ().DeadPart ();
		// After the second dead part, within 3.1 s the core has moved more than one unit down.
		Host.Run (3.1f);
		Assert.True (core.transform.position.y < above - 1);
		GameObject[] shooters = GameObject.FindGameObjectsWithTag ("BossShooter");
		Assert.Equal (2, shooters.Length);
		foreach (GameObject shooter in shooters) {
			Vector3 toCore = core.transform.position - shooter.transform.position;
			Vector3 up = shooter.transform.up;
			// A zero 2D cross product means the shooter's up axis is parallel to the line to the
			// core. The positive dot product below means it points toward the core rather than
			// away.
			Assert.Equal (0, up.x * toCore.y - up.y * toCore.x, 2);
			Assert.True (up.x * toCore.x + up.y * toCore.y > 0);
		}
	}

	[Fact]
	public void DailyClicksCarryOverWithinTheDayUntilTheFifteenth () {
		// A stored Day that differs from the current day makes Daily available. The click count of
		// 10 carries over because DailyClicksDay is today.
		PlayerPrefs.SetString ("Day", "an earlier day");
		PlayerPrefs.SetInt ("DailyClicks", 10);
		PlayerPrefs.SetString ("DailyClicksDay", System.DateTime.Today.ToString ());
		Scene s = Scene.Endless ();
		Assert.True (s ["Daily"].activeSelf);
		for (int i = 0; i < 5; i++) {
			Assert.Null (s.Tap ("Daily"));
		}
		// 10 + 5 = 15 clicks allowed; the sixth tap is refused and the counter is reset to 0.
		Assert.Equal ("Daily is locked", s.Tap ("Daily"));
		Assert.Equal (0, PlayerPrefs.GetInt ("DailyClicks"));
	}

	[Fact]
	public void AdButtonComesEveryFifthGameOnlyWhenAnAdIsReady () {
		// The fifth-game check alone is not enough: with no ad ready, the button stays hidden.
		PlayerPrefs.SetInt ("GamesCount", 4);
		Scene s = Scene.Endless ();
		GameObject circle = s.Get<Spawn> ("Spawner").Circles [0];
		s.Tap ("Play");
		Touch (s, circle);
		Assert.False (s ["WatchAd"].activeSelf);

		Advertisement.MakeReadyForTest ("rewardedVideo");
		s.Tap ("Retry");
		Touch (s, circle);
		Assert.False (s ["WatchAd"].activeSelf);
		// With an ad ready but off the fifth-game step, the button stays hidden; setting 9 here
		// brings the count back onto that step.
		PlayerPrefs.SetInt ("GamesCount", 9);
		s.Tap ("Retry");
		Touch (s, circle);
		Assert.True (s ["WatchAd"].activeSelf);
	}

	[Fact]
	public void LevelLossOffersTheAdOnlyWhenReadyAndLevelFiveAsksForARatingOnce () {
		PlayerPrefs.SetInt ("HowManyLevels", 5);
		Scene s = Scene.Levels ();
		GameObject circle = s.Get<SpawnLevels> ("Spawner").Circles [0];
		s.Tap ("Levels");
		// A level loss shows Retry, while WatchAd appears only once an ad is ready.
		s.Tap ("Level0");
		Touch (s, circle);
		Assert.True (s ["Retry"].activeSelf);
		Assert.False (s ["WatchAd"].activeSelf);
		Advertisement.MakeReadyForTest ("rewardedVideo");
		s.Tap ("Retry");
		Touch (s, circle);
		Assert.True (s ["WatchAd"].activeSelf);

		s.Tap ("ToLevels");
		WinLevel (s, 5);
		// The rating window opens on the first win of level 5 only; after CloseRate, a second win
		// leaves it shut.
		Assert.True (s ["RateWindow"].activeSelf);
		s.Tap ("CloseRate");
		s.Tap ("ToLevels");
		WinLevel (s, 5);
		Assert.False (s ["RateWindow"].activeSelf);
	}

	[Fact]
	public void NewCharacterButtonsNeedThePriceAndALockedCharacter () {
		PlayerPrefs.SetInt ("SquareCount", 29);
		Scene s = Scene.Endless ();
		Spawn spawn = s.Get<Spawn> ("Spawner");
		Assert.False (s ["NewChar"].activeSelf);
		s.Tap ("Play");
		// Collecting one Square takes the count from 29 to the price. NewCharEnd shows on the
		// game-over screen, and NewChar appears once back in the menu.
		Touch (s, spawn.Square);
		Touch (s, spawn.Circles [0]);
		Assert.True (s ["NewCharEnd"].activeSelf);
		Assert.False (s ["NewChar"].activeSelf);
		s.Tap ("Menu");
		Assert.True (s ["NewChar"].activeSelf);

		Host.Reset ();
		// Enough squares but no locked character leaves NewChar hidden.
		PlayerPrefs.SetInt ("SquareCount", 40);
		for (int i = 1; i < Scene.HowManyChars; i++) {
			PlayerPrefs.SetInt ("character" + i, 1);
		}
		Assert.False (Scene.Endless () ["NewChar"].activeSelf);
	}

	[Fact]
	public void ChooserWrapsAroundBothWays () {
		Scene s = Scene.Endless ();
		s.Tap ("Characters");
		s.Tap ("PrevChar");
		// Previous from #1 wraps to #36. SetChar is disabled because that character is locked.
		Assert.Equal ("#36", s.Get<Text> ("CharNumber").text);
		Assert.False (s.Get<Button> ("SetChar").interactable);
		s.Tap ("NextChar");
		// Next from #36 wraps back to #1, character 0, which is usable without an unlock key.
		Assert.Equal ("#1", s.Get<Text> ("CharNumber").text);
		Assert.Equal ("char0", s.Get<SpriteRenderer> ("ChooserChar").sprite.name);
		Assert.True (s.Get<Button> ("SetChar").interactable);
	}
}
