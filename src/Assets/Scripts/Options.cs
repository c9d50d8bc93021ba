/*
 * Keeps sound and music volumes as statics, saved to and loaded from PlayerPrefs. An unsaved value
 * loads as 0.
 */
using UnityEngine;

public class Options : MonoBehaviour 
{
	public static float SoundValue, MusicValue;
	public static void SaveAudioValues()
	{
		PlayerPrefs.SetFloat ("SoundValueSaved", SoundValue);
		PlayerPrefs.SetFloat ("MusicValueSaved", MusicValue);
	}
	public static void LoadAudioValues()
	{
		SoundValue = PlayerPrefs.GetFloat ("SoundValueSaved");
		MusicValue = PlayerPrefs.GetFloat ("MusicValueSaved");
	}
}
