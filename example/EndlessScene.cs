// The endless scene: main menu, character chooser, new-character roll, daily button, the round
// (ball, line, fingers, spawner with its prefabs, bonus rings) and the end screen.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public partial class Scene {
	/// <summary>
	/// Show and Hide index Objects directly, so every name in these arrays must already exist
	/// through Make, Button or Label before any of these lists is shown or hidden; MenuScripts is
	/// listed so that its scripts go off with the menu.
	/// </summary>
	static readonly string[] Menu = { "Play", "Characters", "Daily", "Leaderboard", "Achievements", "ShareBest", "Share", "MoreGames", "MenuScripts" };
	/// <summary>
	/// These are hidden along with the menu, but ShowMenu does not turn them back on; SoundOn and
	/// SoundOff switch each other on in their own click lambdas.
	/// </summary>
	static readonly string[] MenuExtras = { "SoundOn", "SoundOff", "NewChar" };
	static readonly string[] Round = { "Line", "FingerLeft", "FingerRight", "TriCatcher", "Score", "Player", "Spawner" };
	static readonly string[] EndScreen = { "Retry", "Menu", "GameOver", "EndScripts", "ParallaxReturner", "BlastSound", "NewCharEnd", "WatchAd" };
	static readonly string[] RateWindow = { "FadeBg", "RateWindow", "Rate", "CloseRate" };
	static readonly string[] Chooser = { "ChooserChar", "NextChar", "PrevChar", "SetChar", "CharNumber", "CharBack" };

	/// <summary>
	/// Only Menu comes back, so returning from the end screen or the chooser leaves the sound and
	/// NewChar buttons off.
	/// </summary>
	void ShowMenu () { Show (Menu); }

	/// <summary>
	/// One method serves both Play and Retry: it hides every menu, end-screen and rating name,
	/// whichever of them is on, before showing the round. Hiding an object that is already off does
	/// nothing.
	/// </summary>
	void StartEndlessRound () {
		Hide (Menu.Concat (MenuExtras).Concat (EndScreen).Concat (RateWindow).ToArray ());
		Show (Round);
	}

	/// <summary>
	/// The order of building matters: Common makes Player, Line, the fingers and the rest before
	/// later lines index them with s[...] or Get. Activate at the end turns on only the objects
	/// built with on set.
	/// </summary>
	public static Scene Endless () {
		Scene s = new Scene ();
		s.Common ();
		// The count is read from PlayerPrefs once, at build time, and is 0 when the key is absent.
		s.Label ("Crystals", PlayerPrefs.GetInt ("SquareCount").ToString ());

		// The main menu and the scripts that serve it.
		s.Button ("Play", true, s.StartEndlessRound);
		s.Button ("Characters", true, () => { s.Hide (Menu.Concat (MenuExtras).ToArray ()); s.Show (Chooser); });
		// The Daily button stays on from the start; its handler's listener is wired by hand
		// because the handler's Button field is set here.
		s.Button ("Daily", true).Add<DailySquaresButtonHandler> (d => {
			d.Puff = s.Puff;
			d.Squares = Prefab ("PlusSquares", "Effect", 1, 1, false).Add<PlusSquaresFadeEffect> (p => p.Yspeed = 3);
			d.Speed = 2;
			d.delta = 0.01f;
			d.thisButton = d.GetComponent<Button> ();
			d.thisButton.onClick.AddListener (d.Click);
		});
		// MenuScripts is built on, so Activate enables all of its scripts. Inside the MuteAudio
		// setup, both sound buttons are made off; each one hides itself and shows the other.
		s.Make ("MenuScripts").Add<OpenEarthChan> ().Add<GPServices> ().Add<OpenMarket> ().Add<ShareText> ()
			.Add<MuteAudio> (m => {
				m.SoundOnButton = s.Button ("SoundOn", false, () => { m.Mute (); s.Hide ("SoundOn"); s.Show ("SoundOff"); });
				m.SoundOffButton = s.Button ("SoundOff", false, () => { m.UnMute (); s.Hide ("SoundOff"); s.Show ("SoundOn"); });
			});
		// These lookups must follow the Make chain above, since MenuScripts does not exist before
		// it.
		GPServices gp = s.Get<GPServices> ("MenuScripts");
		OpenMarket market = s.Get<OpenMarket> ("MenuScripts");
		s.Button ("Leaderboard", true, gp.Leaderboard);
		s.Button ("Achievements", true, gp.Achievements);
		s.Button ("ShareBest", true, s.Get<ShareText> ("MenuScripts").DoShareBest);
		s.Button ("Share", true, () => s.Get<ShareText> ("MenuScripts").DoShare ("Slide a ball between two fingers and dodge what falls!"));
		s.Button ("MoreGames", true, market.Open);

		// The character chooser.
		s.Button ("NextChar", false);
		s.Button ("PrevChar", false);
		s.Button ("SetChar", false);
		s.Label ("CharNumber", "", false);
		// CharBack undoes Characters, but ShowMenu brings back Menu only, not MenuExtras.
		s.Button ("CharBack", false, () => { s.Hide (Chooser); s.ShowMenu (); }).tag = "BackButton";
		// Add returns the GameObject, so GetComponent recovers the chooser. Its setup reads
		// SetChar and CharNumber, which must already be made.
		CharChooseSprite chooser = s.Make ("ChooserChar", "Untagged", 0.8f, 0.8f, false).Add<CharChooseSprite> (c => {
			c.Chars = Chars;
			c.Locked = new Sprite ("locked", 0.8f, 0.8f);
			c.SetButton = s.Get<Button> ("SetChar");
			c.CharNumber = s.Get<Text> ("CharNumber");
		}).GetComponent<CharChooseSprite> ();
		s.Get<Button> ("NextChar").onClick.AddListener (chooser.NextChar);
		s.Get<Button> ("PrevChar").onClick.AddListener (chooser.PrevChar);
		s.Get<Button> ("SetChar").onClick.AddListener (chooser.SetChar);

		// The new-character roll, paid with crystals.
		s.NewCharacterPanel (s.ShowMenu);
		s.Make ("NewCharRoll", "Untagged", 0, 0, false).Add<AudioSource> ().Add<NewChar> (n => {
			n.NewCharWaitEffect = Effect ("RollVideo", 4);
			n.NewCharEffect = Effect ("NewCharFlash", 4);
			n.NewCharacter = s ["NewCharacter"];
			n.SetButtonNew = s ["SetNew"];
			n.BackButtonNew = s ["BackNew"];
			n.HowManyChars = HowManyChars;
			n.SquareCountText = s.Get<Text> ("Crystals");
			n.ShowSpendInt = 30;
			n.Reveal = new AudioClip ("reveal");
			n.audioI = n.GetComponent<AudioSource> ();
		});
		// BackNew already holds two listeners from NewCharacterPanel, and UnityEvent runs
		// listeners in the order they were added, so hiding and ShowMenu run before
		// SetCurrentChar2.
		s.Get<Button> ("BackNew").onClick.AddListener (s.Get<NewChar> ("NewCharRoll").SetCurrentChar2);
		s.Button ("NewChar", false, () => { s.Hide (Menu.Concat (MenuExtras).ToArray ()); s.Show ("NewCharRoll"); }).Add<HighlightButton> (h => h.speed = 4);
		// NewCharEnd is the end-screen twin of NewChar: it hides the end screen and rating window
		// instead of the menu.
		s.Button ("NewCharEnd", false, () => { s.Hide (EndScreen.Concat (RateWindow).ToArray ()); s.Show ("NewCharRoll"); }).Add<HighlightButton> (h => h.speed = 4);
		// One setup delegate is used twice, so MenuScripts and EndScripts each get their own
		// HowManySquares with the same buttons and numbers.
		System.Action<HowManySquares> offer = h => {
			h.NewCharButton = s.Get<Button> ("NewChar");
			h.NewCharButtonEndLevel = s.Get<Button> ("NewCharEnd");
			h.Play = s.Get<Button> ("Play");
			h.HowManyChars = HowManyChars;
			h.ShowSpendInt = 30;
		};
		s ["MenuScripts"].Add (offer);

		// The round.
		s.Label ("Score", "0", false);
		// The five rings are made off and are named like SlowMoRing. Their order matches the first
		// five bonus names in Bonuses, and each timer's Bar is its own transform.
		GameObject[] rings = new[] { "SlowMo", "x2", "Shield", "Invul", "Magnifier" }.Select (b => s.Make (b + "Ring", "Untagged", 0, 0, false)
			.Add<Image> (i => i.sprite = new Sprite (b + " ring", 1, 1)).Add<CircleBonusTimer> (c => c.Bar = c.transform)).ToArray ();
		// Add runs this setup at once, so the Spawner, Retry, Menu, GameOver and EndScripts
		// objects it makes exist before later lines index them. Spawner in particular must be made
		// here, before Round is shown.
		s ["Player"].Add<CharContactSome> (c => {
			c.Spawner = s.Make ("Spawner", "Untagged", 0, 0, false);
			c.Line = s ["Line"];
			c.FingerLeft = s ["FingerLeft"];
			c.FingerRight = s ["FingerRight"];
			c.ParallaxReturner = s ["ParallaxReturner"];
			c.CharBlast = Effect ("CharBlast", 3);
			c.TriCatcher = s ["TriCatcher"];
			c.ScoreGameTextObj = s ["Score"];
			// The array is empty, not null, so code that loops over it does nothing.
			c.Errors = new GameObject[0];
			// Retry reuses StartEndlessRound, which hides the end screen and shows the round
			// again.
			c.UIButtons = new[] { s.Button ("Retry", false, s.StartEndlessRound), s.Button ("Menu", false, () => { s.Hide (EndScreen.Concat (RateWindow).ToArray ()); s.ShowMenu (); }) };
			c.UITexts = new[] { s.Label ("GameOver", "Game over", false) };
			c.Scripts = new[] { s.Make ("EndScripts", "Untagged", 0, 0, false) };
			c.BonusTimers = rings;
			c.BlastSound = s ["BlastSound"];
			c.SquareCountText = s.Get<Text> ("Crystals");
			c.ScoreGameText = s.Get<Text> ("Score");
			c.Tri = new AudioClip ("tri");
			c.Square = new AudioClip ("square");
			c.EnemyBlast = new AudioClip ("enemy blast");
			// These GetComponent calls succeed because Common added AudioSource, Rigidbody2D and
			// SliderJoint2D to Player before this setup runs.
			c.audioI = c.GetComponent<AudioSource> ();
			c.rb = c.GetComponent<Rigidbody2D> ();
			c.SJ = c.GetComponent<SliderJoint2D> ();
		});

		// The end screen's scripts: games count with the rating window and ad button, and the
		// new-character offer.
		s.Make ("FadeBg", "Untagged", 0, 0, false).Add<Image> (i => i.sprite = new Sprite ("fade", 1, 1));
		s.Label ("RateWindow", "Enjoying it? Rate us!", false);
		s ["NewCharEnd"].Add<CheckEnableObject> (c => c.Check = s ["RateWindow"]);
		// Rate has two listeners: it opens the market, then hides the rating window.
		s.Button ("Rate", false, market.Open, () => s.Hide (RateWindow));
		s.Button ("CloseRate", false, () => s.Hide (RateWindow)).tag = "BackButton";
		s.Button ("WatchAd", false);
		// EndScripts ends up with HowManyGames and a second HowManySquares from offer.
		s ["EndScripts"].Add<HowManyGames> (h => {
			h.RateWindow = s ["RateWindow"];
			h.RateButton = s ["Rate"];
			h.CloseWindowButton = s ["CloseRate"];
			h.FadeBg = s ["FadeBg"];
			h.WatchAdButton = s ["WatchAd"];
		}).Add (offer);

		// The spawner and its prefabs.
		GameObject tri = s.Faller ("Tri", "Tri", 1, 8, 1);
		// This effect is the pickup effect for BombBonus only; the other bonuses use Puff.
		GameObject bomb = Prefab ("BombBlast", "BombBonusEffect", 1, 1).Add<Rigidbody2D> ().Add<BombBonusEffectScaler> ();
		s ["Spawner"].Add<Spawn> (sp => {
			sp.TriFast = s.Faller ("TriFast", "Tri", 1, 11, 1);
			sp.Tri = tri;
			// CircleSet(6) gives eight circles with speeds 6, 6.5 … 9.5 and deltas 0, 0.1 … 0.7;
			// CircleSet(9) gives speeds 9 to 12.5.
			sp.Circles = s.CircleSet (6);
			sp.CirclesFast = s.CircleSet (9);
			sp.MovLineFast = Prefab ("MovLineFast", "Enemy", 6, 0.5f).Add<MovLineMover> (m => {
				m.Yspeed = 9;
				m.Xspeed = 1;
				m.delta = 3;
				m.BlastEffect = s.Puff;
			}).Add<DestroyByTime> (d => d.lifetime = 8);
			sp.SquareFast = s.Faller ("SquareFast", "Square", 0.8f, 11);
			sp.Square = s.Faller ("Square", "Square", 0.8f, 8);
			sp.SingleArrow = Prefab ("SingleArrow", "Enemy", 0.5f, 2).Add<RedLineDuoMover> (r => r.Yspeed = 14).Add<DestroyByTime> (d => d.lifetime = 6);
			// Each of the six bonus prefabs is tagged with its own name and lasts 10 s.
			sp.Bonuses = new[] { "SlowMo", "x2", "Shield", "Invul", "Magnifier", "BombBonus" }.Select (b => Prefab (b, b, 1, 1)
				.Add<BonusMover> (m => {
					m.Xspeed = 6;
					m.ScaleSpeed = 3;
					m.PickEffect = new[] { b == "BombBonus" ? bomb : s.Puff };
				}).Add<DestroyByTime> (d => d.lifetime = 10)).ToArray ();
			sp.startWait = 2;
			sp.spawnWait = 1;
		});
		// This turns on the on-objects in build order and runs one frame.
		return s.Activate ();
	}
}
