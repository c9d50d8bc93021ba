/*
 * Runs one gameplay scene. On Awake it zeroes the run's kill counters, builds the level ground and
 * the chosen helicopter from prefab arrays, and sets missile speeds and the sun angle from the
 * store and level choices. Each frame it eases the health bar toward ApacheMove.Health, handles
 * Escape, and turns a nonzero IntKey into a timed score bonus. Static counters and flags are
 * shared with other scripts. The pause buttons zero and restore the Options audio values and
 * Time.timeScale together.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
public class PlayingManager : MonoBehaviour 
{

	public GameObject[] Apache , Land ;
	public  Slider HealthBar;
	public GameObject FillAreaHealthBar, CircleHealthBar ,  StopPanel , SurePanel ,  DescpriptonInterface ,  SunLight;
	public Text HealthText , PlusTxt;
	/// <summary>
	/// True while paused; Score.Update stops adding points while it is set.
	/// </summary>
	public static bool Stoped;
	/// <summary>
	/// These are static so other scripts can add kills and set IntKey; SaveKills writes the three
	/// counters to PlayerPrefs.
	/// </summary>
	public static int Cars, Hummers, Anties , CarsSaved , HummersSaved , AntiesSaved , IntKey;
	public static float MissleSpeed ,FirstTime , FirstTimeSaved;
	public AudioClip Click;
	public static float StartSoundValue , StartMusicValue;
	bool once;
void Awake()
	{
		ADMOB.once = false;
		ADMOB.Once2 = false;
		// LoadKills also restores FirstTime; the three kill counters it loads are zeroed just
		// below for the new run.
		LoadKills ();
		Cars = 0;
		Anties = 0;
		Hummers = 0;
		// Gameplay runs at 1.9 times normal speed, and BackBTN restores this same value after a
		// pause.
		Time.timeScale = 1.9f;
		Stoped = false;
		Options.LoadAudioValues ();	
		LevelsManager.LoadLevelChoser ();
		StoreManager.LoadChoser ();
		// LevelChoser counts from 1, so level 1 uses Land[0]; three tiles are placed 5 units apart
		// along z.
		Instantiate (Land[LevelsManager.LevelChoser - 1] , new Vector3 (0, 0, 0), Quaternion.identity);
		Instantiate (Land[LevelsManager.LevelChoser - 1] , new Vector3 (0, 0, 5), Quaternion.identity);
		Instantiate (Land[LevelsManager.LevelChoser - 1] , new Vector3 (0, 0, 10), Quaternion.identity);
		Instantiate (Apache[StoreManager.Choser-1]);
		HealthBar.value = ApacheMove.Health;
		StopPanel.SetActive (false);
		SurePanel.SetActive (false);
		// Remembered so BackBTN can restore the volumes that StopBTN sets to zero.
		StartSoundValue = Options.SoundValue;
		StartMusicValue = Options.MusicValue;
	
		// Removes menu music objects found by name, both with and without the clone suffix.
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
			// Store choices 1–5 set the player's missile speed; any other value leaves the
			// previous static value in place.
			switch (StoreManager.Choser) 
			{
			case 1:
				MissleSpeed = 1.2f;
				break;
			case 2:
				MissleSpeed = 1.55f;
				break;
			case 3:
				MissleSpeed = 1.75f;
				break;
			case 4:
				MissleSpeed = 2f;
				break;
			case 5:
				MissleSpeed = 2.3f;
				break;
			}
		// Levels 2–5 lower the sun angle step by step. An unknown level gets the 65° angle and
		// keeps the last enemy missile speed.
		switch (LevelsManager.LevelChoser) 
		{
		case 1 :
			Missile.EnemyMissileSpeed = 0.75f;
			break;
		case 2 :
			SunLight.transform.rotation =Quaternion.Euler(65, 0, 0);
			Missile.EnemyMissileSpeed = 1.2f;
			break;
		case 3 :
			SunLight.transform.rotation =Quaternion.Euler(45, 0, 0);
			Missile.EnemyMissileSpeed = 1.35f;
			break;
		case 4 :
			SunLight.transform.rotation =Quaternion.Euler(25, 0, 0);
			Missile.EnemyMissileSpeed = 1.55f;
			break;
		case 5 :
			SunLight.transform.rotation =Quaternion.Euler(15, 0, 0);
			Missile.EnemyMissileSpeed = 1.8f;
			break;

		default :
			SunLight.transform.rotation = Quaternion.Euler (65, 0, 0);
			break;
		}
		GetComponent<AudioSource> ().volume = 0.8f * Options.MusicValue;
	}
/// <summary>
/// Adds the bonus to the score at once and shows it for 1.8 scaled seconds, which is about 0.95
/// real seconds at timeScale 1.9.
/// </summary>
IEnumerator Plus (int PlusInt)
	{
		PlusTxt.text = "+" + PlusInt;
		Score.PlayingScore += PlusInt;
		yield return new WaitForSeconds (1.8f);
		PlusTxt.text = string.Empty;
	}
	void Update () 
	{
		if (Input.GetKeyDown (KeyCode.Escape)) 
		{
			StopPanel.SetActive (true);
			Time.timeScale = 0f;
			Stoped = true;
		}

		// Eases the bar toward health. From 100 toward 60 with deltaTime 0.02, the bar moves 8% of
		// the gap, to 96.8. While paused, deltaTime is 0, so the bar holds still.
		HealthBar.value = Mathf.Lerp (HealthBar.value, ApacheMove.Health, 4 * Time.deltaTime);
		HealthText.text = HealthBar.value.ToString("F0") + string.Empty;
		// Both bar images turn red once the shown value reaches 30 or less.
		if (HealthBar.value <= 30f) 
		{
			FillAreaHealthBar.GetComponent<Image> ().color = Color.red;
			CircleHealthBar.GetComponent<Image> ().color = Color.red;
		}
	
		// IntKey is reset to 0 after the coroutine starts, so each bonus fires once: 1 gives 50, 2
		// gives 75 and 3 gives 100.
		if (IntKey == 1) {
			StartCoroutine (Plus (50));
			IntKey = 0;
		}
		if (IntKey == 2) {
			StartCoroutine (Plus (75));
			IntKey = 0;
		}
		if (IntKey == 3) {
			StartCoroutine (Plus (100));
			IntKey = 0;
		}
	}
	public static void SaveKills(){
		PlayerPrefs.SetInt ("CarsSaved", Cars);
		PlayerPrefs.SetInt ("HummersSaved", Hummers);
		PlayerPrefs.SetInt ("AntiesSaved", Anties);
		PlayerPrefs.SetFloat ("FirstTimeSaved", FirstTime);
	}
	/// <summary>
	/// Keys that were never saved read as 0.
	/// </summary>
	public static void LoadKills(){
		Cars = PlayerPrefs.GetInt ("CarsSaved");
		Hummers = PlayerPrefs.GetInt ("HummersSaved");
		Anties = PlayerPrefs.GetInt ("AntiesSaved");
		FirstTime = PlayerPrefs.GetFloat ("FirstTimeSaved");
	}
	public void StopBTN()
	{
		StopPanel.SetActive (true);
		// The click plays before the volumes are zeroed, so it is still heard.
		GetComponent<AudioSource> ().PlayOneShot (Click, Options.SoundValue);
		Options.SoundValue = 0;
		Options.MusicValue = 0;
		Time.timeScale = 0f;
		Stoped = true;
	}
	public void BackBTN()
	{
		GetComponent<AudioSource> ().PlayOneShot (Click, Options.SoundValue);
		Options.SoundValue = StartSoundValue;
		Options.MusicValue = StartMusicValue;
		StopPanel.SetActive (false);
		Time.timeScale = 1.9f;
		Stoped = false;
	}
	public void MainMenuBTN()
	{
		GetComponent<AudioSource> ().PlayOneShot (Click, Options.SoundValue);
		SurePanel.SetActive (true);
	}
	public void YesBTN ()
	{
		GetComponent<AudioSource> ().PlayOneShot (Click, Options.SoundValue);
		// timeScale is set back to 1 because a pause leaves it at 0.
		Application.LoadLevel (0);
		Time.timeScale = 1f;
	}
	public void NoBTN ()
	{
		GetComponent<AudioSource> ().PlayOneShot (Click, Options.SoundValue);
		SurePanel.SetActive (false);
	}
}
