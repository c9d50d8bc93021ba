using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using GoogleMobileAds.Api;
public class ResultsManager : MonoBehaviour
{

	public GameObject ScoreGO, MainMenuGO, HighScoreGo, HighScoreFloatGO, PlayAgainGoBTN , Stamp ,LoadingScreen;
	public static float HighScore, HighScoreSaved;
	public BannerView BnrView;
	public Text AntiText, HummerText, CarText, ScoreFloatText ,LoadingText;
	int ThisAnties, ThisHummers, ThisCars;
	float ScoreFloat, Progress, Timer, KeyFloat;
	public AudioClip Click , StampSFX;
	public int ShowSpeed;
	bool StampIt ,ScoreplussingOnce;
	void OnApplicationQuit()
	{
		BnrView.Destroy ();
	}
	public void ShareBTN()
	{
		string url = "https://www.facebook.com/sharer/sharer.php?u=" + System.Uri.EscapeUriString("https://play.google.com/store/apps/details?id=com.CalleVik.AlHazmStorm");
		Application.OpenURL(url);
	}
	public void TwitterBTN()
	{
		Application.OpenURL ("http://twitter.com/intent/tweet?text=" + WWW.EscapeURL("Try the apache 3D Now on google play,Live Action with Asifat Al Hazm availabe now for FREE") + "&url=" + WWW.EscapeURL("https://play.google.com/store/apps/details?id=com.CalleVik.AlHazmStorm") );
	}
	IEnumerator LoadingScene(int LevelNumber)
	{
		LoadingScreen.SetActive (true);
		GetComponent<AudioSource> ().PlayOneShot (Click, Options.SoundValue);
		AsyncOperation Async = Application.LoadLevelAsync(LevelNumber);
		while (!Async.isDone) 
		{
			Progress = Async.progress * 100;
			LoadingText.text = Progress.ToString ("F0") + "%";
			yield return null;
		}
	}
	public void MoreApps()
	{
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Sample+Developer");
	}
	public void RateBTN()
	{
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.CalleVik.AlHazmStorm");
	}


	public void RequestBanner()
	{
			#if UNITY_ANDROID
		string adUnitId = "YOUR_ANDROID_BANNER_AD_UNIT_ID";
			#elif UNITY_IPHONE
		string adUnitId = "YOUR_IOS_BANNER_AD_UNIT_ID";
			#else
		string adUnitId = "unexpected_platform";
			#endif

		BnrView = new BannerView(adUnitId, AdSize.SmartBanner, AdPosition.TopRight);
			AdRequest request = new AdRequest.Builder().Build();
		BnrView.LoadAd(request);
	

	}



	void Awake()
	{
		ADMOB.once = false;
		ADMOB.Once2 = false;
		
			
		RequestBanner();
		LoadingScreen.SetActive (false);
		Stamp.SetActive (false);
		PlayingManager.LoadKills ();
		Score.LoadPlayingScore();
		LevelsManager.LoadHighs ();
		LoadHighScore ();
		if (Score.PlayingScore > HighScore) 
		{
			HighScore = Score.PlayingScore;
			if (!StampIt) 
			{
				StampIt = true;
			} 
			SaveHighScore();
		}
		Time.timeScale = 1f;
	}
	void Start()
	{
		switch (LevelsManager.LevelChoser) {
		case 1:
			if (Score.PlayingScore > LevelsManager.High1) 
			{
				LevelsManager.High1 = Score.PlayingScore;
				LevelsManager.SaveHighs ();
			}
			break;
		case 2:
			if (Score.PlayingScore > LevelsManager.High2) 
			{
				LevelsManager.High2 = Score.PlayingScore;
				LevelsManager.SaveHighs ();
			}
			break;
		case 3:
			if (Score.PlayingScore > LevelsManager.High3) 
			{
				LevelsManager.High3 = Score.PlayingScore;
				LevelsManager.SaveHighs ();
			}
			break;
		case 4:
			if (Score.PlayingScore > LevelsManager.High4) 
			{
				LevelsManager.High4 = Score.PlayingScore;
				LevelsManager.SaveHighs ();
			}
			break;
		case 5:
			if (Score.PlayingScore > LevelsManager.High5) 
			{
				LevelsManager.High5 = Score.PlayingScore;
				LevelsManager.SaveHighs ();
			}
			break;
				
		}


	}




	
public static void SaveHighScore()
{
		PlayerPrefs.SetFloat ("HighScoreSaved", HighScore);
}
public static void LoadHighScore()
{
		 HighScore = PlayerPrefs.GetFloat	("HighScoreSaved");
}
	public void NewGameBTN()
	{
		BnrView.Destroy();
		GetComponent<AudioSource> ().PlayOneShot (Click, Options.SoundValue);
		Application.LoadLevel (0);
	}
	public void PlayAgain()
	{
		BnrView.Destroy ();
StartCoroutine(LoadingScene(3));
	}
	void Update()
	{
		BnrView.Show();
		GetComponent<AudioSource> ().volume = Options.MusicValue;
		if (Input.GetKeyDown (KeyCode.Escape)) 
		{
			BnrView.Destroy ();
			Application.LoadLevel (0);
		}
		if (Timer >= 0) 
		{
			Timer += 1 * Time.deltaTime; 
		}
		if (Timer >= 1.5f) 
		{
			if (ThisAnties < PlayingManager.Anties && KeyFloat == 0) 
			{
				ThisAnties++;
			}
			AntiText.text = ThisAnties.ToString("F0") + string.Empty;
			if (ThisAnties >= PlayingManager.Anties && KeyFloat <= 0) 
			{
				ThisAnties = PlayingManager.Anties; 
				Timer = -1; 
				KeyFloat = 1f;
			}
		}
		if (KeyFloat == 1) 
		{
			if (ThisHummers < PlayingManager.Hummers && KeyFloat == 1) 
			{
				ThisHummers++;
			} 
			HummerText.text = ThisHummers + string.Empty;
			if (ThisHummers >= PlayingManager.Hummers && KeyFloat <= 1)
			{
				ThisHummers =PlayingManager.Hummers ;
				HummerText.text = ThisHummers + string.Empty;
				KeyFloat = 2f;
			}
		}
		if (KeyFloat == 2) 
		{
			if (ThisCars < PlayingManager.Cars && KeyFloat == 2) 
			{
				ThisCars++;
			}
			CarText.text = ThisCars + string.Empty;
			if (ThisCars >= PlayingManager.Cars && KeyFloat <= 2)
			{
				ThisCars = PlayingManager.Cars;
				KeyFloat = 3f;
			}
		}
		if (KeyFloat == 3) 
		{
			ScoreGO.transform.localScale = Vector2.Lerp (ScoreGO.transform.localScale , new Vector2 (1f, 1f), ShowSpeed * Time.deltaTime);
			ScoreGO.GetComponent<Text> ().color = Color.Lerp (ScoreGO.GetComponent<Text> ().color ,new Color(1,1,1,1), ShowSpeed * Time.deltaTime);
			if (ScoreFloat < Score.PlayingScore) 
			{

					ScoreFloat += 2000f * Time.deltaTime; 
					ScoreFloatText.text = "+" + ScoreFloat.ToString("F0");
				
				}
			if (ScoreFloat >= Score.PlayingScore) 
			{
				ScoreFloat = Score.PlayingScore ;
				ScoreFloatText.text ="+"+ ScoreFloat.ToString("F0");
			}
			if (ScoreFloat>= Score.PlayingScore  && KeyFloat <= 3)
			{
				if (ScoreGO.transform.localScale.x < 1.02f) 
				{
					KeyFloat =6f;
				}
			}
		}
		if (KeyFloat == 6) 
		{
			HighScoreGo.transform.localScale = Vector2.Lerp (HighScoreGo.transform.localScale , new Vector2 (1f, 1f), 1f * (ShowSpeed) * Time.deltaTime);	
			HighScoreGo.GetComponent<Text> ().color = Color.Lerp (HighScoreGo.GetComponent<Text> ().color ,new Color(1,1,0,1), 1f * ShowSpeed * Time.deltaTime);
			HighScoreFloatGO.GetComponent<Text> ().text = string.Empty + HighScore.ToString("F0");
			if (StampIt) 
			{
				Stamp.SetActive (true);	
				GetComponent<AudioSource> ().PlayOneShot (StampSFX, Options.SoundValue);
				StampIt = false;
			}
			if (HighScoreGo.transform.localScale.x <= 1.02f && KeyFloat <= 6) 
			{
				KeyFloat = 7f;
			}
		}
		if (KeyFloat == 7) 
		{
			MainMenuGO.GetComponent<RectTransform> ().anchoredPosition = Vector2.Lerp(MainMenuGO.GetComponent<RectTransform> ().anchoredPosition , new Vector2 (MainMenuGO.GetComponent<RectTransform> ().anchoredPosition.x,-247f),ShowSpeed * Time.deltaTime);
			PlayAgainGoBTN.GetComponent<RectTransform> ().anchoredPosition = Vector2.Lerp(PlayAgainGoBTN.GetComponent<RectTransform> ().anchoredPosition , new Vector2 (PlayAgainGoBTN.GetComponent<RectTransform> ().anchoredPosition.x,-247f),ShowSpeed * Time.deltaTime);
		}
	}
}
