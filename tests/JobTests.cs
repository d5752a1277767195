using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>One test a job, each through the example's own scenes.</summary>
public class JobTests : SceneTest {
	[Fact]
	public void EndlessRoundScoresPickupsAndEndsOnAnEnemy () {
		Scene s = Scene.Endless ();
		Assert.Null (s.Tap ("Play"));
		Spawn spawn = s.Get<Spawn> ("Spawner");
		Touch (s, spawn.Tri);
		Assert.Equal ("1", s.Get<Text> ("Score").text);
		Touch (s, spawn.Bonuses [1]);
		Touch (s, spawn.Tri);
		Assert.Equal ("3", s.Get<Text> ("Score").text);
		Touch (s, spawn.Square);
		Assert.Equal ("1", s.Get<Text> ("Crystals").text);
		Touch (s, spawn.Circles [0]);

		Assert.False (s ["Player"].activeSelf);
		Assert.True (s ["Retry"].activeSelf && s ["GameOver"].activeSelf && s ["EndScripts"].activeSelf);
		Assert.Equal (new[] { 3, 3, 1, 1 }, new[] { "Score", "Best", "SquareCount", "GamesCount" }.Select (PlayerPrefs.GetInt));
		Host.Run (10);
		Assert.Equal (0, Count ("Tri") + Count ("Enemy"));
	}

	[Fact]
	public void WonLevelMovesTheFrontierAndRetryReplaysALostOne () {
		Scene s = Scene.Levels ();
		s.Tap ("Levels");
		Assert.Equal ("Level1 is locked", s.Tap ("Level1"));
		Assert.Null (s.Tap ("Level0"));
		s.Slide (17);
		Host.Run (15);
		Assert.True (s ["Next"].activeSelf);
		Assert.Equal (1, PlayerPrefs.GetInt ("HowManyLevels"));

		Assert.Null (s.Tap ("ToLevels"));
		Assert.True (s.Get<Button> ("Level1").interactable);
		Assert.False (s.Get<Button> ("Level2").interactable);
		Assert.Equal ("completed", s.Get<Image> ("Level0").sprite.name);

		s.Tap ("Level1");
		Host.Run (1.1f);
		Touch (s, s.Get<SpawnLevels> ("Spawner").Circles [0]);
		Assert.True (s ["Retry"].activeSelf);
		Assert.Null (s.Tap ("Retry"));
		Host.Run (1.1f);
		Assert.Equal (1, PlayerPrefs.GetInt ("CurrentLevel"));
		Assert.True (Count ("Tri") > 0);
	}

	[Fact]
	public void BossFightRunsFromItsButtonToTheWinAndRepeatsAfterAHazard () {
		PlayerPrefs.SetInt ("HowManyLevels", 7);
		Scene s = Scene.Levels ();
		s.Tap ("Levels");
		Assert.Equal ("Boss1 is locked", s.Tap ("Boss1"));
		Assert.Null (s.Tap ("Boss0"));
		// Out of the core's line of fire, but under the boss finish.
		s.Slide (5);
		for (int i = 0; i < 60 * 60 && !s ["BossClear"].activeSelf; i++) {
			Host.Frame ();
		}
		Assert.True (s ["BossClear"].activeSelf);
		Assert.Equal (1, PlayerPrefs.GetInt ("Boss0"));

		s.Tap ("ToLevels");
		s.Tap ("Boss0");
		Host.Frame ();
		Touch (s, s.Get<SpawnBoss1> ("BossSpawner").Boss1parts [0].GetComponent<Boss1LeftPartHandler> ().ShootObj);
		Assert.True (s ["Repeat"].activeSelf);
		Host.Frame ();
		Assert.Equal (0, Count ("BossPart") + Count ("BossMain"));
		Assert.Null (s.Tap ("Repeat"));
		Assert.Equal (2, Count ("BossPart"));
		Assert.True (s ["Player"].activeSelf);

		// Bullets on each side part, then on the core while it is still coming in: it dies too.
		Host.Frame ();
		GameObject bullet = GameObject.FindGameObjectWithTag ("BossShooter").GetComponent<ShootAtBossHandler> ().Bullet;
		foreach (GameObject part in GameObject.FindGameObjectsWithTag ("BossPart").Append (GameObject.FindGameObjectWithTag ("BossMain"))) {
			for (int i = 0; i < 20; i++) {
				UnityEngine.Object.Instantiate (bullet, part.transform.position, Quaternion.identity);
			}
			Host.Frame ();
		}
		Host.Run (2.1f);
		Assert.Equal (0, Count ("BossMain") + Count ("BossShooter"));
		Assert.Equal (1, Count ("FinishBoss"));
	}

	[Fact]
	public void ChooserLocksSetOnALockedCharacterAndTheBallWearsTheChosenOne () {
		PlayerPrefs.SetInt ("character2", 1);
		Scene s = Scene.Endless ();
		s.Tap ("Characters");
		s.Tap ("NextChar");
		Assert.Equal ("SetChar is locked", s.Tap ("SetChar"));
		Assert.Equal ("locked", s.Get<SpriteRenderer> ("ChooserChar").sprite.name);
		s.Tap ("NextChar");
		Assert.Equal ("#3", s.Get<Text> ("CharNumber").text);
		Assert.Null (s.Tap ("SetChar"));
		Assert.Equal (2, PlayerPrefs.GetInt ("character"));

		s.Tap ("CharBack");
		s.Tap ("Play");
		Assert.Equal ("char2", s.Get<SpriteRenderer> ("Player").sprite.name);
	}

	[Fact]
	public void NewCharacterSpendsCrystalsRevealsAfterThreeSecondsAndBackRestores () {
		PlayerPrefs.SetInt ("SquareCount", 40);
		Scene s = Scene.Endless ();
		Assert.Equal (1, PlayerPrefs.GetInt ("character34"));
		Assert.Null (s.Tap ("NewChar"));
		int rolled = PlayerPrefs.GetInt ("character");
		Assert.NotEqual (0, rolled);
		Assert.Equal (1, PlayerPrefs.GetInt ("character" + rolled));
		Assert.Equal (10, PlayerPrefs.GetInt ("SquareCount"));

		Host.Run (2.9f);
		Assert.False (s ["NewCharacter"].activeSelf);
		Host.Run (0.2f);
		Assert.Equal ("char" + rolled, s.Get<SpriteRenderer> ("NewCharacter").sprite.name);
		Assert.Null (s.Tap ("BackNew"));
		Assert.Equal (0, PlayerPrefs.GetInt ("character"));
		Assert.Equal (1, PlayerPrefs.GetInt ("character" + rolled));
		Assert.True (s ["Play"].activeSelf);
	}

	[Fact]
	public void DailyButtonLocksAtTheFifteenthClickForTheDay () {
		Scene s = Scene.Endless ();
		for (int i = 0; i < 14; i++) {
			Assert.Null (s.Tap ("Daily"));
		}
		Assert.Null (s.Tap ("Daily"));
		Assert.Equal ("Daily is locked", s.Tap ("Daily"));
		Assert.Equal (DateTime.Today.ToString (), PlayerPrefs.GetString ("Day"));

		s.Tap ("Characters");
		s.Tap ("CharBack");
		Assert.False (s ["Daily"].activeSelf);
	}

	[Fact]
	public void RatingWindowShowsAtTheTwentiethGameOnce () {
		PlayerPrefs.SetInt ("GamesCount", 18);
		Scene s = Scene.Endless ();
		GameObject circle = s.Get<Spawn> ("Spawner").Circles [0];
		s.Tap ("Play");
		Touch (s, circle);
		Assert.False (s ["RateWindow"].activeSelf);
		s.Tap ("Retry");
		Touch (s, circle);
		Assert.True (s ["RateWindow"].activeSelf && s ["Rate"].activeSelf);
		s.Tap ("CloseRate");

		PlayerPrefs.SetInt ("GamesCount", 19);
		s.Tap ("Retry");
		Touch (s, circle);
		Assert.False (s ["RateWindow"].activeSelf);
	}

	[Fact]
	public void SoundOffIsSavedAndShownNextTimeAndSilencesTheBlasts () {
		Scene s = Scene.Endless ();
		Assert.Null (s.Tap ("SoundOn"));
		Assert.Equal (1, PlayerPrefs.GetInt ("mute"));
		Assert.Equal (0, AudioListener.volume);
		s.Tap ("Characters");
		s.Tap ("CharBack");
		Assert.True (s ["SoundOff"].activeSelf);
		Assert.False (s ["SoundOn"].activeSelf);

		Assert.Null (s.Tap ("SoundOff"));
		Assert.Equal (0, PlayerPrefs.GetInt ("mute"));
		Assert.Equal (1, AudioListener.volume);
		s.Tap ("Play");
		Touch (s, s.Get<Spawn> ("Spawner").Bonuses [5]);
		Host.Frame ();
		Assert.Contains ("sound: blast at 0.55", Out.ToString ());
	}

	[Fact]
	public void PlayGamesSignsInAndTheLeaderboardShowsTheBestOfAnEndlessLoss () {
		Scene s = Scene.Endless ();
		Assert.True (Social.localUser.authenticated);
		s.Tap ("Play");
		Spawn spawn = s.Get<Spawn> ("Spawner");
		Touch (s, spawn.Tri);
		Touch (s, spawn.Tri);
		Touch (s, spawn.Circles [0]);
		s.Tap ("Menu");
		Assert.Null (s.Tap ("Leaderboard"));
		Assert.Contains ("LEADERBOARD_ID_PLACEHOLDER: 2", Out.ToString ());
		Assert.Null (s.Tap ("Achievements"));
		Assert.Contains ("achievements: none unlocked", Out.ToString ());
	}

	[Fact]
	public void ShareSheetsCarryTheSavedBestAndTheGivenText () {
		PlayerPrefs.SetInt ("Best", 42);
		Scene s = Scene.Endless ();
		Assert.Null (s.Tap ("ShareBest"));
		Assert.Matches ("startActivity .*createChooser.*EXTRA_TEXT, I just scored 42 points", Out.ToString ());
		Assert.Null (s.Tap ("Share"));
		Assert.Contains ("EXTRA_TEXT, Slide a ball", Out.ToString ());
	}

	[Fact]
	public void EscapeClicksTheBackButtonOrQuitsAndMarketAndInputOffWork () {
		Scene s = Scene.Endless ();
		s.Tap ("Characters");
		Host.Press (KeyCode.Escape);
		Host.Frame ();
		Assert.True (s ["Play"].activeSelf);
		Assert.False (s ["NextChar"].activeSelf || Host.QuitRequested);
		Host.Press (KeyCode.Escape);
		Host.Frame ();
		Assert.True (Host.QuitRequested);

		Assert.Null (s.Tap ("MoreGames"));
		Assert.Contains ("open url: https://play.google.com/store/apps/details?id=", Out.ToString ());
		s.Get<DisableDefaultInput> ("EventSystem").Disable ();
		Assert.StartsWith ("input is off", s.Tap ("Play"));
		Assert.True (s ["Play"].activeSelf);
	}

	[Fact]
	public void CameraFitsTheScreenFingersSitAtTheEdgesAndTheBallIsClamped () {
		Scene s = Scene.Endless ();
		Camera camera = Camera.main;
		Assert.Equal (12, camera.orthographicSize, 3);
		Assert.Equal (new Rect (0, 0, 1, 1), camera.rect);
		s.Tap ("Play");
		Transform left = s ["FingerLeft"].transform, ball = s ["Player"].transform;
		Assert.Equal (-Scene.HalfWidth + 0.5f, left.position.x, 3);
		Assert.Equal (Scene.HalfWidth - 0.5f, s ["FingerRight"].transform.position.x, 3);
		left.position = new Vector3 (0, 20, 0);
		s.Slide (30);
		Host.Frame ();
		Assert.Equal (-Scene.HalfWidth + 0.5f, left.position.x, 3);
		Assert.Equal (10, left.position.y);
		Assert.Equal (17, ball.position.x);
		Assert.Equal (17 * 0.25f, s ["Mount0"].transform.position.x, 3);
		s.Slide (-30);
		Host.Frame ();
		Assert.Equal (-17, ball.position.x);
		Assert.True (ball.localScale.x < 0);
		for (int i = 0; i < 10; i++) {
			s.Slide (ball.position.x + 0.02f);
			Host.Frame ();
		}
		Assert.True (ball.localScale.x > 0);
		s.Slide (8);
		Touch (s, s.Get<Spawn> ("Spawner").Circles [0]);
		Host.Run (2);
		Assert.Equal (0, s ["Mount0"].transform.position.x);

		Host.Reset ();
		Screen.width = 1440;
		Scene.Endless ();
		Assert.Equal (16, Camera.main.orthographicSize, 3);
		Assert.Equal (new Rect (0, 0.125f, 1, 0.75f), Camera.main.rect);
	}
}
