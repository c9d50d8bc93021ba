// Unity's part: the scenes of the build, made in code as their scene files would have them,
// each public field filled with a blank placeholder named after it (no art, no sound).
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the scenes for indices 0 (menu), 3 (round) and 4 (results), filling each manager's public
/// fields with placeholder objects. UnityHost keeps each builder by index. On a load it clears the
/// objects that are not kept, runs the builder, then sends Awake to each new scene object in
/// creation order, so every field is filled before any script's Awake reads it.
/// </summary>
public static class Scenes
{
	public static void Register()
	{
		// Any other index, such as the 1, 5 and 6 that the menu opens, has no builder, so loading
		// it leaves only kept objects and changes just Application.loadedLevel.
		UnityHost.Register (0, Menu);
		UnityHost.Register (3, Round);
		UnityHost.Register (4, Results);
	}
	static T Add<T>(string name) where T : Component, new()
	{
		return new GameObject (name).AddComponent<T> ();
	}
	static T Manager<T>() where T : MonoBehaviour, new()
	{
		// The manager's object takes the type's name, which is what the tests pass to
		// GameObject.Find. It gets an AudioSource beside the script, and both are in place before
		// Awake is sent.
		var manager = Add<T> (typeof(T).Name);
		manager.gameObject.AddComponent<AudioSource> ();
		return manager;
	}
	static void Menu()
	{
		var start = Manager<StartManager> ();
		// Prefab keeps this object out of the scene, so it gets no Awake or Update. Only a copy
		// made by Object.Instantiate, named with (Clone) appended, joins the scene.
		start.BackMusic = UnityHost.Prefab ("BackGroundSOund");
		start.BackMusic.AddComponent<AudioSource> ();
		start.AdmobGO = UnityHost.Prefab ("ADMOB");
		start.AdmobGO.AddComponent<ADMOB> ();
		start.LoadingText = Add<Text> ("LoadingScreen");
		start.LoadingScreen = start.LoadingText.gameObject;
		start.ClickSFX = new AudioClip { name = "ClickSFX" };
	}
	static void Round()
	{
		var playing = Manager<PlayingManager> ();
		playing.Apache = new GameObject[5];
		playing.Land = new GameObject[5];
		for (int i = 0; i < 5; i++)
		{
			playing.Apache[i] = UnityHost.Prefab ("Apache" + (i + 1));
			playing.Apache[i].AddComponent<ApacheMove> ();
			playing.Land[i] = UnityHost.Prefab ("Land" + (i + 1));
		}
		playing.HealthBar = Add<Slider> ("HealthBar");
		playing.FillAreaHealthBar = Add<Image> ("FillAreaHealthBar").gameObject;
		playing.CircleHealthBar = Add<Image> ("CircleHealthBar").gameObject;
		playing.StopPanel = new GameObject ("StopPanel");
		playing.SurePanel = new GameObject ("SurePanel");
		playing.SunLight = new GameObject ("SunLight");
		playing.HealthText = Add<Text> ("HealthText");
		playing.PlusTxt = Add<Text> ("PlusTxt");
		playing.Click = new AudioClip { name = "Click" };
		// Score and its Text share one object, added in that order, so GetComponent<Text> called
		// from the Score script returns this Text.
		Add<Score> ("Score").gameObject.AddComponent<Text> ();
	}
	static void Results()
	{
		var results = Manager<ResultsManager> ();
		results.ScoreGO = Add<Text> ("ScoreGO").gameObject;
		results.MainMenuGO = Add<RectTransform> ("MainMenuGO").gameObject;
		results.HighScoreGo = Add<Text> ("HighScoreGo").gameObject;
		results.HighScoreFloatGO = Add<Text> ("HighScoreFloatGO").gameObject;
		results.PlayAgainGoBTN = Add<RectTransform> ("PlayAgainGoBTN").gameObject;
		results.Stamp = new GameObject ("Stamp");
		results.LoadingText = Add<Text> ("LoadingScreen");
		results.LoadingScreen = results.LoadingText.gameObject;
		results.AntiText = Add<Text> ("AntiText");
		results.HummerText = Add<Text> ("HummerText");
		results.CarText = Add<Text> ("CarText");
		results.ScoreFloatText = Add<Text> ("ScoreFloatText");
		results.Click = new AudioClip { name = "Click" };
		results.StampSFX = new AudioClip { name = "StampSFX" };
		results.ShowSpeed = 5;
	}
}
