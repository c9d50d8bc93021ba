/*
 * Accumulates the run's score each frame while the helicopter is alive and play is not paused,
 * scaled by a per-level multiplier set in Awake. When the helicopter dies, it saves the run score
 * and adds it, truncated, to ScoreFloat, which is then saved, once per scene.
 */
using UnityEngine;
using UnityEngine.UI;
public class  Score : MonoBehaviour 
{
	public static float ScoreFloat , ScoreFloatSaved ,ScoreLevelPlus , PlayingScore , PlayingScoreSaved;
	bool SaveOnce;
	void Awake()
	{
		LevelsManager.LoadLevelChoser ();
		// The multiplier rises by 12.5 per level; a level outside 1–5 keeps the previous static
		// value.
		switch (LevelsManager.LevelChoser) 
		{
		case 1 :
			ScoreLevelPlus = 15;
			break;
		case 2 :
			ScoreLevelPlus = 27.5f;
			break;
		case 3 :
			ScoreLevelPlus = 40;
			break;
		case 4 :
			ScoreLevelPlus = 52.5f;
			break;
		case 5:
			ScoreLevelPlus =65f;
			break;
		}
	}
	void Start()
	{
		PlayingScore = 0;
	}
	void Update () 
	{
		if (ApacheMove.Alive && !PlayingManager.Stoped) 
		{
			if (ApacheMove.SpeedBTNClicked) 
			{
				PlayingScore += ApacheMove.Speed * ScoreLevelPlus * Time.deltaTime;
			}
			if (!ApacheMove.SpeedBTNClicked)
			{
				// Without the speed button the rate is 1.3 times higher. Speed 2 on level 1 gives
				// 39 points per scaled second instead of 30.
				PlayingScore += (ApacheMove.Speed + ApacheMove.Speed * 0.3f) * ScoreLevelPlus * Time.deltaTime;
			}
			GetComponent<Text> ().text = PlayingScore.ToString ("F0") + string.Empty;
		}
		// SaveOnce keeps the death save from running every frame.
		if (!ApacheMove.Alive && !SaveOnce) 
		{
			SavePlayingScore ();
			ScoreFloat += (int) PlayingScore;
			SaveScore ();
			SaveOnce = true;
		}
	}
	public static void SaveScore ()
	{
		PlayerPrefs.SetFloat ("ScoreFloatSaved", ScoreFloat);

	}
	public static void LoadScore ()
	{
		ScoreFloat = PlayerPrefs.GetFloat ("ScoreFloatSaved");
		
	}
	public void SavePlayingScore ()
	{
		PlayerPrefs.SetFloat ("PlayingScoreSaved", PlayingScore);
	}
	public static void LoadPlayingScore ()
	{
		PlayingScore = PlayerPrefs.GetFloat ("PlayingScoreSaved");
	}
}
