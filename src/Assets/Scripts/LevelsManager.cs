/*
 * Holds a static level choice and five per-level best scores, each stored under its own
 * PlayerPrefs key. The choice reads 1 when it was never saved, and a best that was never saved
 * reads 0. LoadHighs and SaveHighs move all five together.
 */
using UnityEngine;

public class LevelsManager : MonoBehaviour 
{
	public static int LevelChoser;
	public static float High1, High2, High3, High4, High5;
	public static void LoadLevelChoser()
	{
		LevelChoser = PlayerPrefs.GetInt ("LevelChoserSaved", 1);
	}
	public static void SaveHighs()
	{
		PlayerPrefs.SetFloat ("High1Saved", High1);
		PlayerPrefs.SetFloat ("High2Saved", High2);
		PlayerPrefs.SetFloat ("High3Saved", High3);
		PlayerPrefs.SetFloat ("High4Saved", High4);
		PlayerPrefs.SetFloat ("High5Saved", High5);
	}
	public static void LoadHighs()
	{
		High1 = PlayerPrefs.GetFloat ("High1Saved");
		High2 = PlayerPrefs.GetFloat ("High2Saved");
		High3 = PlayerPrefs.GetFloat ("High3Saved");
		High4 = PlayerPrefs.GetFloat ("High4Saved");
		High5 = PlayerPrefs.GetFloat ("High5Saved");
	}
}
