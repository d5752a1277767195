// The levels scene: the level select with 21 level and 3 boss buttons, the ball, SpawnLevels and
// SpawnBoss1 with their prefabs, and the win, last-win, loss and boss panels.
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public partial class Scene {
	/// <summary>
	/// This builds Level0 to Level20, Boss0 to Boss2 and LevelsBack, 25 names in all.
	/// </summary>
	static readonly string[] LevelSelect = Enumerable.Range (0, 21).Select (i => "Level" + i)
		.Concat (Enumerable.Range (0, 3).Select (i => "Boss" + i)).Concat (new[] { "LevelsBack" }).ToArray ();
	/// <summary>
	/// This is Round without Score, since the levels scene makes no score label.
	/// </summary>
	static readonly string[] LevelRound = { "Line", "FingerLeft", "FingerRight", "TriCatcher", "Player", "Spawner" };
	/// <summary>
	/// Play and OpenLevelSelect hide every one of these names, so each must be made before the
	/// first level button or panel button is clicked.
	/// </summary>
	static readonly string[] Panels = { "WinPanel", "Next", "FreeChar", "LossPanel", "Retry", "WatchAd", "WinLastPanel", "AllClear", "FreeCharLast",
		"BossLossPanel", "Repeat", "BossWinPanel", "BossClear", "ToLevels", "FadeBg", "RateWindow", "Rate", "CloseRate", "FinishSound", "BlastSound", "ParallaxReturner" };

	/// <summary>A level or boss button's onClick: panels off, the ball and spawner on, then the spawn call.</summary>
	UnityAction Play (UnityAction spawn) {
		// spawn runs after Show, so Player and the spawners are already on when it starts.
		return () => {
			// The Levels button itself is hidden too, so only the round remains.
			Hide (LevelSelect.Concat (Panels).Concat (new[] { "Levels" }).ToArray ());
			Show (LevelRound);
			spawn ();
		};
	}

	void OpenLevelSelect () {
		Hide (Panels.Concat (new[] { "Levels" }).ToArray ());
		Show (LevelSelect);
		// Level_access runs every time the select opens, after its buttons are turned back on.
		Get<AvailableLevels> ("LevelScripts").Level_access ();
	}

	/// <summary>
	/// As in Endless, objects are made before anything looks them up; only Common's on-objects,
	/// LevelScripts, Levels and BossSpawner start on.
	/// </summary>
	public static Scene Levels () {
		Scene s = new Scene ();
		s.Common ();
		s.Make ("LevelScripts").Add<OpenMarket> ();
		s.Button ("Levels", true, s.OpenLevelSelect);
		s.Button ("LevelsBack", false, () => { s.Hide (LevelSelect); s.Show ("Levels"); }).tag = "BackButton";

		// The level spawner and its prefabs.
		GameObject tri = s.Faller ("Tri", "Tri", 1, 8, 1);
		GameObject[] arrowsHor = {
			Prefab ("ArrowFromLeft", "Enemy", 2, 1).Add<ArrowLeftMover> (m => { m.Xspeed = 20; m.startWait = 1; }),
			// One arrow art, pointing right: turned half round for the one from the right.
			Prefab ("ArrowFromRight", "Enemy", 2, 1).Add<ArrowRightMover> (m => { m.Xspeed = 20; m.startWait = 1; }).Add<InitRotation> (r => r.InitRot = 2)
		};
		GameObject[] arrowsVert = {
			Prefab ("ArrowFromTop", "Enemy", 2, 1).Add<ArrowUpMover> (m => { m.Yspeed = 20; m.startWait = 1; }),
			Prefab ("ArrowFromBottom", "Enemy", 2, 1).Add<ArrowDownMover> (m => { m.Yspeed = 20; m.startWait = 1; })
		};
		// Add works on prefabs as well, so all four arrows get a lifetime of 6 after they are
		// built.
		foreach (GameObject arrow in arrowsHor.Concat (arrowsVert)) {
			arrow.Add<DestroyByTime> (d => d.lifetime = 6);
		}
		// The Spawner is made off; Play turns it on through LevelRound.
		s.Make ("Spawner", "Untagged", 0, 0, false).Add<SpawnLevels> (sp => {
			sp.Tri = tri;
			// HalfWidth is 12·16/9 ≈ 21.33, so the finish line is about 46.67 wide, which is 2
			// wider than the world on each side.
			sp.Finish = Prefab ("Finish", "Finish", 2 * HalfWidth + 4, 1).Add<FinishLineMover> (f => f.Yspeed = 8);
			// Eight circles with speeds from 6 to 9.5.
			sp.Circles = s.CircleSet (6);
			sp.MovLine = Prefab ("MovLine", "Enemy", 6, 0.5f).Add<MovLineMover> (m => {
				m.Yspeed = 6;
				m.Xspeed = 1;
				m.delta = 3;
				m.BlastEffect = s.Puff;
			}).Add<DestroyByTime> (d => d.lifetime = 8);
			sp.RotSpikes = new[] {
				Prefab ("SpikesLeft", "Enemy", 3, 3).Add<RotatingSpikesLeftMover> (m => m.Yspeed = 6).Add<Rotator> (r => r.speed = 90),
				Prefab ("SpikesRight", "Enemy", 3, 3).Add<RotatingSpikesRightMover> (m => m.Yspeed = 6).Add<Rotator> (r => r.speed = 90)
			};
			// The holes are effects with no collider; their cores below are colliding enemies that
			// share the same movers.
			sp.BlueHoles = new[] {
				Prefab ("BlueHoleLeft", "Effect", 6, 6, false).Add<BlueHoleLeftMover> (m => m.Yspeed = 6),
				Prefab ("BlueHoleRight", "Effect", 6, 6, false).Add<BlueHoleRightMover> (m => m.Yspeed = 6)
			};
			sp.BlueHoleCores = new[] {
				Prefab ("BlueHoleCoreLeft", "Enemy", 1, 1).Add<BlueHoleLeftMover> (m => { m.Yspeed = 6; m.PlayerContactFlag = true; }),
				Prefab ("BlueHoleCoreRight", "Enemy", 1, 1).Add<BlueHoleRightMover> (m => { m.Yspeed = 6; m.PlayerContactFlag = true; })
			};
			// These reuse the spike movers without a Rotator, so the traps do not spin.
			sp.SquareTrapStatic = new[] {
				Prefab ("SquareTrapLeft", "Enemy", 4, 4).Add<RotatingSpikesLeftMover> (m => m.Yspeed = 6),
				Prefab ("SquareTrapRight", "Enemy", 4, 4).Add<RotatingSpikesRightMover> (m => m.Yspeed = 6)
			};
			// Wind pushes the ball in the game; there are no forces here, so it is only shown.
			sp.Winds = Enumerable.Range (0, 3).Select (i => Prefab ("Wind" + i, "Effect", 2 * HalfWidth, 24, false).Add<DestroyByTime> (d => d.lifetime = 10)).ToArray ();
			// This uses the same mover as MovLine, with a wider swing: delta is 4 instead of 3.
			sp.SquareTrap = Prefab ("SquareTrap", "Enemy", 4, 4).Add<MovLineMover> (m => { m.Yspeed = 6; m.Xspeed = 1; m.delta = 4; m.BlastEffect = s.Puff; });
			sp.ArrowSpawner = Prefab ("ArrowSpawner", "Untagged", 0, 0, false).Add<ArrowHorSpawner> (a => {
				a.ArrowsHor = arrowsHor;
				a.ArrowsVert = arrowsVert;
				// The ArrowLine is a thin effect the width of the world that lasts 1 s.
				a.ArrowLine = Prefab ("ArrowLine", "Effect", 2 * HalfWidth, 0.1f, false).Add<ArrowLineFade> ().Add<DestroyByTime> (d => d.lifetime = 1);
				a.ArrowCount = 4;
				a.StartWait = 1;
			});
			sp.SingleArrow = Prefab ("SingleArrow", "Enemy", 0.5f, 2).Add<RedLineDuoMover> (r => r.Yspeed = 14).Add<DestroyByTime> (d => d.lifetime = 6);
			// The changer is given the red and blue line sprites, each the width of the world,
			// with a timeout of 1.
			sp.BinLine = Prefab ("BinLine", "Enemy", 2 * HalfWidth, 0.5f).Add<BinLineMover> (m => m.Yspeed = 6).Add<BinLineChanger> (c => {
				c.timeout = 1;
				c.red = new Sprite ("red line", 2 * HalfWidth, 0.5f);
				c.blue = new Sprite ("blue line", 2 * HalfWidth, 0.5f);
			}).Add<DestroyByTime> (d => d.lifetime = 8);
			sp.Square = s.Faller ("Square", "Square", 0.8f, 8);
			sp.RedLineDuo = Prefab ("RedLineDuo", "Enemy", 4, 0.5f).Add<RedLineDuoMover> (r => { r.Yspeed = 7; r.delta = 3; r.Xspeed = 1; }).Add<DestroyByTime> (d => d.lifetime = 8);
			sp.Bomb = Prefab ("Bomb", "Enemy", 3, 3).Add<AudioSource> ().Add<BombPlacer> (b => {
				b.BlastEffect = Effect ("BombFlash", 3);
				b.BlastSound = new AudioClip ("bomb");
				b.audioI = b.GetComponent<AudioSource> ();
			}).Add<DestroyByTime> (d => d.lifetime = 3);
			// Prefab gave the bomb a box collider; it is switched off on the prefab itself.
			sp.Bomb.GetComponent<Collider2D> ().enabled = false;
			sp.startWait = 1;
			sp.spawnWait = 0.5f;
		});

		// The boss: two side parts, the core, and the player's two turrets below the side parts.
		Material hit = new Material ("hit"), plain = new Material ("default");
		// Each call makes a new prefab tagged BossHazard that rises at the given speed and lasts 4
		// s.
		System.Func<string, float, GameObject> hazard = (name, speed) => Prefab (name, "BossHazard", 0.6f, 0.6f)
			.Add<ArrowUpMover> (m => m.Yspeed = speed).Add<DestroyByTime> (d => d.lifetime = 4);
		// The left part is built first because the right part and the core read its handler.
		GameObject left = Prefab ("BossLeft", "BossPart", 6, 3).Add<Boss1LeftPartHandler> (b => {
			b.ShootObj = hazard ("BossShot", 10);
			b.ShootObjEffect = Effect ("ShotFlash", 0.5f);
			b.ShootAimObj = hazard ("BossAimShot", 14);
			b.BossLifes = 20;
			b.BulletHitDamage = 1;
			b.WaitToShootTime = 2;
			b.ShootTime = 3;
			b.ReturnToStartTime = 0.5f;
			b.BetweenShotTime = 0.5f;
			b.States = Enumerable.Range (0, 3).Select (i => new Sprite ("boss side " + i, 6, 3)).ToArray ();
			b.HitMat = hit;
			b.DefaultMat = plain;
		});
		GameObject right = Prefab ("BossRight", "BossPart", 6, 3).Add<Boss1RightPartHandler> (b => {
			// The right part reuses the left's shot prefabs, shot effect and state sprites, so
			// both sides fire the same prefabs.
			Boss1LeftPartHandler l = left.GetComponent<Boss1LeftPartHandler> ();
			b.ShootObj = l.ShootObj;
			b.ShootObjEffect = l.ShootObjEffect;
			b.ShootAimObj = l.ShootAimObj;
			b.BossLifes = 20;
			b.BulletHitDamage = 1;
			b.WaitToShootTime = 2;
			b.ShootTime = 3;
			b.ReturnToStartTime = 0.5f;
			b.BetweenShotTime = 0.5f;
			b.States = l.States;
			b.HitMat = hit;
			b.DefaultMat = plain;
		});
		GameObject core = Prefab ("BossCore", "BossMain", 8, 4).Add<Boss1MainPartHandler> (b => {
			b.ShootAimObj = left.GetComponent<Boss1LeftPartHandler> ().ShootAimObj;
			// Two lasers: one sweeps from -60° to 60° about z, the other from 60° to -60°.
			b.LaserEffect = new[] { -60, 60 }.Select (a => Prefab ("Laser", "Effect", 1, 30, false).Add<Boss1LaserEffectHandler> (l => {
				l.Image = l.gameObject;
				l.InitRotation = new Vector3 (0, 0, a);
				l.FinishRotation = new Vector3 (0, 0, -a);
			})).ToArray ();
			// Two spawners, for the left and the right; each builds its own RisingEnemy prefab,
			// three enemies 0.3 s apart.
			b.LaserEnemies = new[] { true, false }.Select (fromLeft => Prefab ("LaserEnemies", "Untagged", 0, 0, false).Add<AfterLaserEnemySpawner> (a => {
				a.Left = fromLeft;
				a.Enemy = Prefab ("RisingEnemy", "BossHazard", 2, 2).Add<ArrowDownMover> (m => m.Yspeed = 10).Add<DestroyByTime> (d => d.lifetime = 5);
				a.EnemyCount = 3;
				a.BetweenEnemiesTime = 0.3f;
			})).ToArray ();
			b.BossLifes = 20;
			b.BulletHitDamage = 1;
			b.WaitToShootTime = 1.5f;
			b.ShootTime = 2;
			b.BetweenShotTime = 0.6f;
			b.WaitToLaserTime = 1;
			b.LaserTime = 1.4f;
			b.LaserEnemiesTime = 2;
			b.States = Enumerable.Range (0, 4).Select (i => new Sprite ("boss core " + i, 8, 4)).ToArray ();
			b.HitMat = hit;
			b.DefaultMat = plain;
			b.BossBlast = Effect ("BossBlast", 8);
			b.Finish = Prefab ("FinishBoss", "FinishBoss", 2 * HalfWidth + 4, 1).Add<FinishLineMover> (f => f.Yspeed = 8);
		});
		GameObject bullet = Prefab ("Bullet", "Bullet", 0.3f, 0.6f).Add<Rigidbody2D> ().Add<DestroyByTime> (d => d.lifetime = 2);
		// The two turrets sit at x = ±HalfWidth/2 ≈ ±10.67, y = -9. Their z of 2.5 matches the
		// ball's zPlace, and the position is set on the prefab.
		GameObject[] shooters = new[] { -1, 1 }.Select (side => Prefab ("Shooter", "BossShooter", 1, 1, false).Add<ShootAtBossHandler> (t => {
			t.Bullet = bullet;
			t.BulletSpeed = 25;
			t.BetweenShotTime = 0.25f;
			t.transform.position = new Vector3 (side * HalfWidth / 2, -9, 2.5f);
		})).ToArray ();
		// The parts are passed in this order: left, right, core, then the turret on the left and
		// the turret on the right.
		s.Make ("BossSpawner").Add<SpawnBoss1> (b => b.Boss1parts = new[] { left, right, core }.Concat (shooters).ToArray ());

		// The level select.
		Sprite levelSprite = new Sprite ("level", 1, 1);
		// Each lambda has its own i, so LevelN calls SpawnLevel(N), counted from 0. The Spawner is
		// looked up only at click time.
		Button[] levels = Enumerable.Range (0, 21).Select (i => s.Button ("Level" + i, false, s.Play (() => s.Get<SpawnLevels> ("Spawner").SpawnLevel (i))).GetComponent<Button> ()).ToArray ();
		Button[] bosses = Enumerable.Range (0, 3).Select (i => s.Button ("Boss" + i, false, s.Play (() => s.Get<SpawnBoss1> ("BossSpawner").SpawnBossParts (i))).GetComponent<Button> ()).ToArray ();
		// Every button starts locked with one shared sprite; AvailableLevels is handed all of
		// them.
		foreach (Button b in levels.Concat (bosses)) {
			b.interactable = false;
			b.GetComponent<Image> ().sprite = levelSprite;
		}
		s ["LevelScripts"].Add<AvailableLevels> (a => {
			a.Levels = levels;
			a.Bosses = bosses;
			a.Completed = new Sprite ("completed", 1, 1);
		});

		// The panels.
		SpawnLevels spawner = s.Get<SpawnLevels> ("Spawner");
		// From the new-character roll, the way back leads to the level select instead of a menu.
		s.NewCharacterPanel (s.OpenLevelSelect);
		s.Make ("NewCharRoll", "Untagged", 0, 0, false).Add<AudioSource> ().Add<NewCharFree> (n => {
			n.NewCharWaitEffect = Effect ("RollVideo", 4);
			n.NewCharEffect = Effect ("NewCharFlash", 4);
			n.NewCharacter = s ["NewCharacter"];
			n.SetButtonNew = s ["SetNew"];
			n.BackButtonNew = s ["BackNew"];
			n.HowManyChars = HowManyChars;
			n.Reveal = new AudioClip ("reveal");
			n.audioI = n.GetComponent<AudioSource> ();
		});
		// This is BackNew's third listener: it runs after the hide and OpenLevelSelect added by
		// NewCharacterPanel.
		s.Get<Button> ("BackNew").onClick.AddListener (s.Get<NewCharFree> ("NewCharRoll").SetCurrentChar2);
		// This hides every panel, whichever one held the button, before showing the roll.
		UnityAction free = () => { s.Hide (Panels); s.Show ("NewCharRoll"); };
		s.Make ("FadeBg", "Untagged", 0, 0, false).Add<Image> (i => i.sprite = new Sprite ("fade", 1, 1));
		s.Label ("RateWindow", "Enjoying it? Rate us!", false);
		// RateWindow here is the shared array of names from the endless part, and this scene makes
		// all four of those objects too.
		s.Button ("Rate", false, s.Get<OpenMarket> ("LevelScripts").Open, () => s.Hide (RateWindow));
		s.Button ("CloseRate", false, () => s.Hide (RateWindow)).tag = "BackButton";
		s.Make ("FinishSound", "Untagged", 0, 0, false);
		// The setup makes each panel's children before PanelOf, because PanelOf resolves the child
		// names in Objects right away.
		s ["Player"].Add<CharContactSomeLevels> (c => {
			c.Spawner = s ["Spawner"];
			c.Line = s ["Line"];
			c.FingerLeft = s ["FingerLeft"];
			c.FingerRight = s ["FingerRight"];
			c.ParallaxReturner = s ["ParallaxReturner"];
			c.CharBlast = Effect ("CharBlast", 3);
			c.CharBlastFinish = Effect ("CharBlastFinish", 3);
			c.TriCatcher = s ["TriCatcher"];
			// 21 matches the number of level buttons.
			c.HowManyLevels = 21;
			c.HowManyChars = HowManyChars;
			c.Errors = new GameObject[0];
			// This holds FadeBg, RateWindow, Rate and CloseRate, in that order, all made above.
			c.Rate = RateWindow.Select (n => s [n]).ToArray ();
			// One ToLevels button is shared by all five panels.
			s.Button ("ToLevels", false, s.OpenLevelSelect).tag = "BackButton";
			s.Button ("Next", false, s.Play (spawner.SpawnNextLevel));
			s.Button ("Retry", false, s.Play (spawner.SpawnCurrentLevel));
			s.Button ("Repeat", false, s.Play (s.Get<SpawnBoss1> ("BossSpawner").RepeatBoss));
			s.Label ("AllClear", "All levels clear!", false);
			s.Label ("BossClear", "Boss beaten!", false);
			// The win panel turns on Next and ToLevels when enabled; FreeChar goes alongside it.
			c.UIButtonsWin = new[] { s.PanelOf ("WinPanel", "Next", "ToLevels"), s.Button ("FreeChar", false, free).Add<HighlightButton> (h => h.speed = 4) };
			c.UIButtonsLoss = new[] { s.PanelOf ("LossPanel", "Retry", "ToLevels"), s.Button ("WatchAd", false) };
			c.UIButtonsWinLast = new[] { s.PanelOf ("WinLastPanel", "AllClear", "ToLevels"), s.Button ("FreeCharLast", false, free).Add<HighlightButton> (h => h.speed = 4) };
			// The boss panels are single objects, not arrays.
			c.UIButtonsLossBoss = s.PanelOf ("BossLossPanel", "Repeat", "ToLevels");
			c.UIButtonsWinBoss = s.PanelOf ("BossWinPanel", "BossClear", "ToLevels");
			c.BlastSound = s ["BlastSound"];
			c.FinishSound = s ["FinishSound"];
			c.Tri = new AudioClip ("tri");
			c.EnemyBlast = new AudioClip ("enemy blast");
			c.audioI = c.GetComponent<AudioSource> ();
		});
		// This turns on the on-objects in build order and runs one frame.
		return s.Activate ();
	}
}
