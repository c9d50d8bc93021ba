// One test a job of shared/JOBS.md, through example/'s scenes, with the rules each job rests on.
// The scripts share static state: the tests are in one class, so they run one at a time.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class JobsTests
{
	static void Boot()
	{
		// Reset clears the scene, routines, PlayerPrefs, loads, the quit flag, keys and time
		// scale, but not other static fields. Tests therefore set the statics they depend on, as
		// J1 does with Activated and J7 with SpeedBTNClicked.
		UnityHost.Reset ();
		Scenes.Register ();
	}
	/// <summary>
	/// GameObject.Find sees only active scene objects, so Get and Text throw NullReferenceException
	/// for a hidden or missing object; Shown is the check for that case.
	/// </summary>
	static T Get<T>(string name) where T : Component => GameObject.Find (name).GetComponent<T> ();
	static string Text(string name) => Get<Text> (name).text;
	static bool Shown(string name) => GameObject.Find (name) != null;

	[Fact]
	public void J1_MenuOpens()
	{
		Boot ();
		PlayGamesPlatform.Activated = false;
		// A kept object survives the load's clearing, so its absence afterwards shows that a
		// script removed it with Object.Destroy.
		var old = new GameObject ("BackGroundSOund(Clone)");
		UnityEngine.Object.DontDestroyOnLoad (old);
		Time.timeScale = 0;
		UnityHost.Load (0);
		UnityHost.Frames (1);
		Assert.True (PlayGamesPlatform.Activated);
		Assert.DoesNotContain (old, UnityHost.Objects);
		Assert.True (Shown ("BackGroundSOund(Clone)"));
		Assert.False (Shown ("LoadingScreen"));
		Assert.Equal (1, Time.timeScale);
		// Unsaved keys read 0 here, so reading 1 for both means the menu stored them.
		Assert.Equal (new[] { 1f, 1f }, new[] { PlayerPrefs.GetFloat ("SoundValueSaved"), PlayerPrefs.GetFloat ("MusicValueSaved") });
		UnityHost.Load (3);
		UnityHost.Load (0);
		// The ADMOB clone is kept across loads, so exactly one after a second menu load means the
		// menu adds no second copy.
		Assert.Single (UnityHost.Objects, o => o.name == "ADMOB(Clone)");
	}

	[Fact]
	public void J2_StartShowsTheLoadThenOpensScene1()
	{
		Boot ();
		UnityHost.Load (0);
		UnityHost.Tap ("StartBTN");
		UnityHost.Frames (2);
		Assert.True (Shown ("LoadingScreen"));
		Assert.Equal ("25%", Text ("LoadingScreen"));
		UnityHost.Frames (2);
		// Scene 1 has no builder, so only Application.loadedLevel shows the change.
		Assert.Equal (1, Application.loadedLevel);
	}

	[Theory]
	[InlineData ("OptionsBTN", 5)]
	[InlineData ("AboutBTN", 6)]
	public void J3_OptionsAndAboutOpenTheirScenes(string button, int scene)
	{
		Boot ();
		UnityHost.Load (0);
		UnityHost.Tap (button);
		UnityHost.Frames (1);
		Assert.Equal (scene, Application.loadedLevel);
	}

	[Fact]
	public void J4_QuitByButtonOrBackKey()
	{
		Boot ();
		UnityHost.Load (0);
		UnityHost.Tap ("QuitBTN");
		// No frame runs: Application.Quit sends OnApplicationQuit and sets the quit flag at once.
		Assert.True (UnityHost.Quitted);
		// Boot again, since a set quit flag makes Frames run no frames at all.
		Boot ();
		UnityHost.Load (0);
		UnityHost.Press (KeyCode.Escape);
		// Press holds Escape for one frame only, and Frames clears it at that frame's end.
		UnityHost.Frames (1);
		Assert.True (UnityHost.Quitted);
	}

	[Fact]
	public void J5_LinksOpenTheirAddresses()
	{
		var before = Console.Out;
		var output = new StringWriter ();
		Console.SetOut (output);
		Boot ();
		UnityHost.Load (0);
		Array.ForEach (new[] { "FaceBookBTN", "TwitterBTN", "MoreApps", "RateBTN" }, b => UnityHost.Tap (b));
		UnityHost.Load (4);
		// On results the share button gives the first link, so the same four lines are expected
		// twice, in tap order.
		Array.ForEach (new[] { "ShareBTN", "TwitterBTN", "MoreApps", "RateBTN" }, b => UnityHost.Tap (b));
		Console.SetOut (before);
		string store = "https://play.google.com/store/apps/details?id=com.CalleVik.AlHazmStorm";
		var links = new[]
		{
			"OpenURL https://www.facebook.com/sharer/sharer.php?u=" + store,
			"OpenURL http://twitter.com/intent/tweet?text=Try+the+apache+3D+Now+on+google+play%2CLive+Action+with+Asifat+Al+Hazm+availabe+now+for+FREE&url=https%3A%2F%2Fplay.google.com%2Fstore%2Fapps%2Fdetails%3Fid%3Dcom.CalleVik.AlHazmStorm",
			"OpenURL https://play.google.com/store/apps/developer?id=Sample+Developer",
			"OpenURL " + store
		};
		// Empty entries are dropped from the split, but any other line written to the console
		// would break the match.
		Assert.Equal (links.Concat (links), output.ToString ().Split (Environment.NewLine, StringSplitOptions.RemoveEmptyEntries));
	}

	[Theory]
	[InlineData (1, 0f, 0.75f, 1.2f, 15f)]
	[InlineData (2, 65f, 1.2f, 1.55f, 27.5f)]
	[InlineData (3, 45f, 1.35f, 1.75f, 40f)]
	[InlineData (4, 25f, 1.55f, 2f, 52.5f)]
	[InlineData (5, 15f, 1.8f, 2.3f, 65f)]
	public void J6_RoundSetsUpByLevelAndApache(int chosen, float sun, float enemySpeed, float playerSpeed, float factor)
	{
		Boot ();
		// Level and store choice get the same number, so row n pairs level n with Apache n. The
		// score factor is 15 + 12.5 × (n − 1), for example 40 for level 3.
		PlayerPrefs.SetInt ("LevelChoserSaved", chosen);
		PlayerPrefs.SetInt ("ChoserSaved", chosen);
		PlayerPrefs.SetFloat ("MusicValueSaved", 0.5f);
		PlayingManager.Anties = 4;
		UnityHost.Load (3);
		var lands = UnityHost.Objects.Where (o => o.name == "Land" + chosen + "(Clone)");
		// Three copies of the chosen land, in creation order, at z 0, 5 and 10.
		Assert.Equal (new[] { 0f, 5f, 10f }, lands.Select (o => o.transform.position.z));
		Assert.True (Shown ("Apache" + chosen + "(Clone)") && ApacheMove.Alive);
		Assert.Equal (100, ApacheMove.Health);
		Assert.Equal (0, PlayingManager.Anties);
		Assert.Equal (1.9f, Time.timeScale);
		Assert.False (Shown ("StopPanel") || Shown ("SurePanel"));
		Assert.Equal (playerSpeed, PlayingManager.MissleSpeed);
		Assert.Equal (enemySpeed, Missile.EnemyMissileSpeed);
		// Record equality compares the floats exactly, so the same Euler call serves as the
		// reference; for 0 degrees it is (0, 0, 0, 1), the identity.
		Assert.Equal (Quaternion.Euler (sun, 0, 0), GameObject.Find ("SunLight").transform.rotation);
		Assert.Equal (factor, Score.ScoreLevelPlus);
		Assert.Equal (0.4f, Get<AudioSource> ("PlayingManager").volume);
	}

	[Fact]
	public void J7_ScoreGrowsBySpeedAndIsSavedOnceOnDeath()
	{
		Boot ();
		Score.ScoreFloat = 1000;
		UnityHost.Load (3);
		ApacheMove.SpeedBTNClicked = false;
		UnityHost.Frames (10);
		// With no saved choice the level is 1, giving factor 15, and time scale 1.9 makes a frame
		// 1.9/30 ≈ 0.0633 s: 10 × 0.13 × 15 × 0.0633 ≈ 1.235.
		Assert.Equal (10 * 0.13f * 15 * Time.deltaTime, Score.PlayingScore, 3);
		ApacheMove.SpeedBTNClicked = true;
		UnityHost.Frames (10);
		// Ten more frames at 0.1 add 10 × 0.1 × 15 × 0.0633 = 0.95, for about 2.185 in all.
		Assert.Equal ((10 * 0.13f * 15 + 10 * 0.1f * 15) * Time.deltaTime, Score.PlayingScore, 3);
		Assert.Equal (Score.PlayingScore.ToString ("F0"), Text ("Score"));
		ApacheMove.Health = 0;
		UnityHost.Frames (5);
		Assert.Equal (Score.PlayingScore, PlayerPrefs.GetFloat ("PlayingScoreSaved"));
		// 1000 + (int)2.185 = 1002, so the score must be added to the static total only once over
		// the five frames after death.
		Assert.Equal (1000 + (int)Score.PlayingScore, PlayerPrefs.GetFloat ("ScoreFloatSaved"));
	}

	[Theory]
	[InlineData (31, false)]
	[InlineData (30, true)]
	public void J8_HealthBarFollowsAndTurnsRedAt30(float health, bool red)
	{
		Boot ();
		UnityHost.Load (3);
		var bar = Get<Slider> ("HealthBar");
		ApacheMove.Health = health;
		UnityHost.Frames (1);
		// The bar moves toward the new health rather than jumping, so after one frame it lies
		// between health + 1 and 99, and the label follows the bar, not Health.
		Assert.InRange (bar.value, health + 1, 99);
		Assert.Equal (bar.value.ToString ("F0"), Text ("HealthText"));
		UnityHost.Frames (60);
		Assert.Equal (health.ToString ("F0"), Text ("HealthText"));
		// The bar is set exactly so the colour check does not wait on the slide: 30 turns both
		// images red, 31 does not.
		bar.value = health;
		UnityHost.Frames (1);
		Assert.Equal (red, Get<Image> ("FillAreaHealthBar").color == Color.red);
		Assert.Equal (red, Get<Image> ("CircleHealthBar").color == Color.red);
	}

	[Theory]
	[InlineData (1, 50)]
	[InlineData (2, 75)]
	[InlineData (3, 100)]
	public void J9_KillBonusIsAddedAndShownFor1Point8Seconds(int key, int bonus)
	{
		Boot ();
		UnityHost.Load (3);
		// One frame first, so every script has had Start before the flags are set.
		UnityHost.Frames (1);
		PlayingManager.Stoped = true;
		Score.PlayingScore = 0;
		PlayingManager.IntKey = key;
		UnityHost.Frames (1);
		Assert.Equal (bonus, Score.PlayingScore);
		// A round frame is about 0.0633 s. 28 frames are 1.77 s, under 1.8, so "+bonus" still
		// shows; 30 frames are 1.9 s, so the label is empty.
		UnityHost.Frames (27);
		Assert.Equal ("+" + bonus, Text ("PlusTxt"));
		UnityHost.Frames (2);
		Assert.Empty (Text ("PlusTxt"));
		Assert.Equal (bonus, Score.PlayingScore);
	}

	[Fact]
	public void J10_PauseAndResume()
	{
		Boot ();
		PlayerPrefs.SetFloat ("SoundValueSaved", 0.7f);
		PlayerPrefs.SetFloat ("MusicValueSaved", 0.6f);
		UnityHost.Load (3);
		UnityHost.Frames (1);
		UnityHost.Tap ("StopBTN");
		float score = Score.PlayingScore;
		// With time scale 0, Time.deltaTime is 0, so five frames add nothing to time-based values
		// such as the score.
		UnityHost.Frames (5);
		Assert.True (Shown ("StopPanel"));
		Assert.Equal (0, Time.timeScale);
		Assert.Equal ((0f, 0f), (Options.SoundValue, Options.MusicValue));
		Assert.Equal (score, Score.PlayingScore);
		// Back restores the round's 1.9 and the saved volumes 0.7 and 0.6, which Options held as 0
		// while paused.
		UnityHost.Tap ("BackBTN");
		Assert.False (Shown ("StopPanel"));
		Assert.Equal (1.9f, Time.timeScale);
		Assert.Equal ((0.7f, 0.6f), (Options.SoundValue, Options.MusicValue));
		UnityHost.Press (KeyCode.Escape);
		UnityHost.Frames (1);
		Assert.True (Shown ("StopPanel"));
		Assert.Equal ((0f, 0.7f), (Time.timeScale, Options.SoundValue));
	}

	[Fact]
	public void J11_LeaveTheRoundWhenSure()
	{
		Boot ();
		UnityHost.Load (3);
		UnityHost.Tap ("StopBTN");
		UnityHost.Tap ("MainMenuBTN");
		Assert.True (Shown ("SurePanel"));
		UnityHost.Tap ("NoBTN");
		Assert.False (Shown ("SurePanel"));
		// Tap finds YesBTN on scripts of active objects, not through SurePanel, so it still works
		// with the panel hidden.
		UnityHost.Tap ("YesBTN");
		UnityHost.Frames (1);
		Assert.Equal ((0, 1f), (Application.loadedLevel, Time.timeScale));
		UnityHost.Load (3);
		UnityHost.Frames (1);
		// After leaving from a pause, a new round scores within one frame, so it does not start
		// paused.
		Assert.True (Score.PlayingScore > 0);
	}

	[Fact]
	public void J12_DeathSavesKillsThenOpensResults()
	{
		Boot ();
		UnityHost.Load (3);
		PlayingManager.Cars = 2;
		PlayingManager.Hummers = 3;
		PlayingManager.Anties = 4;
		ApacheMove.Health = -5;
		// Dead waits 1.5 s, which at 0.0633 s a frame runs out on the 25th frame. After 21 frames
		// the round is still loaded; after 26 the results are.
		UnityHost.Frames (21);
		Assert.False (ApacheMove.Alive);
		Assert.Equal (3, Application.loadedLevel);
		UnityHost.Frames (5);
		Assert.Equal (4, Application.loadedLevel);
		Assert.Equal (new[] { 2, 3, 4 }, new[] { "CarsSaved", "HummersSaved", "AntiesSaved" }.Select (k => PlayerPrefs.GetInt (k)));
	}

	[Theory]
	[InlineData (1)]
	[InlineData (2)]
	[InlineData (3)]
	[InlineData (4)]
	[InlineData (5)]
	public void J13_ResultsRaiseTheBestScoreAndTheLevelsBest(int level)
	{
		Boot ();
		PlayerPrefs.SetFloat ("PlayingScoreSaved", 500);
		PlayerPrefs.SetFloat ("HighScoreSaved", 300);
		PlayerPrefs.SetInt ("CarsSaved", 2);
		var levels = Enumerable.Range (1, 5);
		foreach (int i in levels)
		{
			PlayerPrefs.SetFloat ("High" + i + "Saved", 400);
		}
		// LevelChoser is set on the static, not in PlayerPrefs, so the results must read the
		// static.
		LevelsManager.LevelChoser = level;
		UnityHost.Load (4);
		UnityHost.Frames (1);
		var banner = Get<ResultsManager> ("ResultsManager").BnrView;
		Assert.True (banner.Loaded && banner.Shown);
		Assert.Equal ((2, 500f), (PlayingManager.Cars, Score.PlayingScore));
		// 500 beats the best of 300 and every per-level best of 400, but only the chosen level's
		// entry is raised.
		Assert.Equal (500, PlayerPrefs.GetFloat ("HighScoreSaved"));
		Assert.Equal (levels.Select (i => i == level ? 500f : 400f), levels.Select (i => PlayerPrefs.GetFloat ("High" + i + "Saved")));
	}

	[Theory]
	[InlineData (50, true)]
	[InlineData (900, false)]
	public void J14_TallyCountsAntiesThenHummersThenCars(float best, bool stamped)
	{
		Boot ();
		PlayerPrefs.SetInt ("AntiesSaved", 2);
		PlayerPrefs.SetInt ("HummersSaved", 3);
		PlayerPrefs.SetInt ("CarsSaved", 1);
		PlayerPrefs.SetFloat ("PlayingScoreSaved", 100);
		PlayerPrefs.SetFloat ("HighScoreSaved", best);
		UnityHost.Load (4);
		UnityHost.Frames (40);
		Assert.Empty (Text ("AntiText"));
		var seen = new List<string> ();
		for (int i = 0; i < 20; i++)
		{
			UnityHost.Frames (1);
			seen.Add (Text ("AntiText") + "/" + Text ("HummerText") + "/" + Text ("CarText"));
		}
		// Distinct keeps each state once, in first-seen order, so this checks the order antis,
		// hummers, cars, not how long each state lasts.
		Assert.Equal (new[] { "//", "1//", "2/1/", "2/2/", "2/3/1" }, seen.Distinct ());
		UnityHost.Frames (200);
		Assert.Equal ("+100", Text ("ScoreFloatText"));
		// A best of 50 gives a new best of 100 and the stamp; with 900 the best stays and no stamp
		// shows.
		Assert.Equal (Math.Max (best, 100).ToString ("F0"), Text ("HighScoreFloatGO"));
		Assert.Equal (stamped, Shown ("Stamp"));
		Assert.Equal (-247, Get<RectTransform> ("MainMenuGO").anchoredPosition.y, 0);
		Assert.Equal (-247, Get<RectTransform> ("PlayAgainGoBTN").anchoredPosition.y, 0);
	}

	[Fact]
	public void J15_LeaveResults()
	{
		Boot ();
		UnityHost.Load (4);
		// Read right after the load, before any frame, so the banner must exist once Awake has
		// run.
		var banner = Get<ResultsManager> ("ResultsManager").BnrView;
		UnityHost.Tap ("NewGameBTN");
		UnityHost.Frames (1);
		Assert.Equal (0, Application.loadedLevel);
		Assert.True (banner.Destroyed);
		UnityHost.Load (4);
		banner = Get<ResultsManager> ("ResultsManager").BnrView;
		UnityHost.Press (KeyCode.Escape);
		UnityHost.Frames (1);
		Assert.True (Application.loadedLevel == 0 && banner.Destroyed);
		UnityHost.Load (4);
		banner = Get<ResultsManager> ("ResultsManager").BnrView;
		UnityHost.Tap ("PlayAgain");
		// Both are checked before any frame, so PlayAgain shows the loading screen and destroys
		// the banner at once.
		Assert.True (Shown ("LoadingScreen") && banner.Destroyed);
		UnityHost.Frames (4);
		// Four frames of 0.25 async progress reach scene 3.
		Assert.Equal (3, Application.loadedLevel);
		UnityHost.Load (4);
		banner = Get<ResultsManager> ("ResultsManager").BnrView;
		Application.Quit ();
		// Quit only sends OnApplicationQuit and sets the flag, so the banner is destroyed from
		// OnApplicationQuit.
		Assert.True (banner.Destroyed);
	}
}
