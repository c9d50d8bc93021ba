/*
 * Sets up the start menu. It activates the Play Games platform, creates the ad object if none
 * exists, replaces any running background music with a new instance, and gives first-run players
 * full volume. Buttons load other scenes, open external pages or quit, each with a click sound.
 * The start button loads scene 1 asynchronously behind a loading screen whose text shows percent
 * progress.
 */
using UnityEngine;
using System;
using System.Collections;
using GooglePlayGames;

public class StartManager : MonoBehaviour 
{

	public GameObject BackMusic, LoadingScreen , AdmobGO;
	public UnityEngine.UI.Text LoadingText;
	public AudioClip ClickSFX;
	public static float AudioOptioned, AudioOptionedSaved;
	float Progress;
	static Action<bool> hb;
	void Awake()
	{
		GooglePlayGames.PlayGamesPlatform.Activate ();
		ADMOB.once = false;
		ADMOB.Once2 = false;


		// Looks for an existing instance by its clone name, so only one ad object is spawned.
		GameObject GoObj = GameObject.Find ("ADMOB(Clone)");
		if (GoObj == null) 
		{
			Instantiate (AdmobGO);
		}
	LoadingScreen.SetActive (false);
	// Resets time scale in case a previous scene left it changed.
	Time.timeScale = 1;
	LoadAudioOptioned ();
	// Existing music objects are destroyed here and Start creates a fresh BackMusic, so only the
	// new one plays.
	GameObject Back1 = GameObject.Find ("BackGroundSOund");
	
		if (Back1 != null) 
		{
			Destroy (Back1);
		}

	GameObject Back2 = GameObject.Find ("BackGroundSOund(Clone)");
	
		if (Back2 != null) 
		{
			Destroy (Back2);
		}
	Options.LoadAudioValues ();
	// A missing AudioOptionedSaved key reads as 0, so a first run sets both volumes to 1 and saves
	// them.
	if (AudioOptioned == 0) 
	{
		Options.SoundValue = 1;
		Options.MusicValue = 1;
		Options.SaveAudioValues ();
	}
	
	}
	void Start()
	{
		Instantiate (BackMusic);
		// Sign-in is attempted only in scene 0, and the callback ignores the result.
		if (Application.loadedLevel == 0) 
		{

			Social.localUser.Authenticate ((bool success) =>
			                               {
	
			});
		}
	 }
	
	
	void Update () 
	{
		if (Input.GetKeyDown (KeyCode.Escape)) 
		{
			Application.Quit ();
		}
	}


	public void StartBTN()
	{
		StartCoroutine (LoadingScene (1));
		GetComponent<AudioSource> ().PlayOneShot (ClickSFX ,Options.SoundValue);
	}

	public void OptionsBTN()
	{
		// Loads scene 5 directly, without the loading screen.
		Application.LoadLevel (5);
		GetComponent<AudioSource> ().PlayOneShot (ClickSFX ,Options.SoundValue);
	
	}
	public void AboutBTN()
	{
		Application.LoadLevel (6);
		GetComponent<AudioSource> ().PlayOneShot (ClickSFX ,Options.SoundValue);

	}
	public void QuitBTN()
	{
		Application.Quit ();
		GetComponent<AudioSource> ().PlayOneShot (ClickSFX ,Options.SoundValue);

	}
/// <summary>
/// progress runs from 0 to 1 and is shown as a whole percent, so 0.45 gives "45%". The loop yields
/// once per frame until loading completes.
/// </summary>
IEnumerator LoadingScene(int LevelNumber)
	{
		LoadingScreen.SetActive (true);
		GetComponent<AudioSource> ().PlayOneShot (ClickSFX,Options.SoundValue);
		AsyncOperation Async = Application.LoadLevelAsync(LevelNumber);
		while (!Async.isDone) 
		{
			Progress = Async.progress * 100;
			LoadingText.text = Progress.ToString ("F0") + "%";
			yield return null;
	}
}
	public static void SaveAudioOptioned()
	{
		PlayerPrefs.SetFloat ("AudioOptionedSaved", AudioOptioned);
	}
	public static void LoadAudioOptioned()
	{
		AudioOptioned = PlayerPrefs.GetFloat	("AudioOptionedSaved");
	}

	public void FaceBookBTN()
	{
		GetComponent<AudioSource> ().PlayOneShot (ClickSFX, Options.SoundValue);
		string url = "https://www.facebook.com/sharer/sharer.php?u=" + System.Uri.EscapeUriString("https://play.google.com/store/apps/details?id=com.CalleVik.AlHazmStorm");
		Application.OpenURL(url);
	}
	public void TwitterBTN()
	{
		GetComponent<AudioSource> ().PlayOneShot (ClickSFX, Options.SoundValue);
		Application.OpenURL ("http://twitter.com/intent/tweet?text=" + WWW.EscapeURL("Try the apache 3D Now on google play,Live Action with Asifat Al Hazm availabe now for FREE") + "&url=" + WWW.EscapeURL("https://play.google.com/store/apps/details?id=com.CalleVik.AlHazmStorm") );
	}
	public void MoreApps()
	{
		GetComponent<AudioSource> ().PlayOneShot (ClickSFX, Options.SoundValue);
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Sample+Developer");
	}
	public void RateBTN()
	{
		GetComponent<AudioSource> ().PlayOneShot (ClickSFX, Options.SoundValue);
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.CalleVik.AlHazmStorm");
	}
}
