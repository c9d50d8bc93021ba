/*
 * Keeps static health and speed, reset on each Awake. Once health is zero or below, it acts once:
 * after 1.5 s it saves kills and loads scene 4.
 */
using UnityEngine;
using System.Collections;

public class ApacheMove : MonoBehaviour 
{
	public static bool Alive, SpeedBTNClicked;
	public static float Speed, Health;
	void Awake()
	{
		Alive = true;
		Health = 100;
		Speed = 0.1f;
	}
	void Update()
	{
		if (Health <= 0 && Alive) 
		{
			Alive = false;
			StartCoroutine (Dead ());
		}
	}
	IEnumerator Dead()
	{
		yield return new WaitForSeconds (1.5f);
		PlayingManager.SaveKills ();
		Application.LoadLevel (4);
	}
}
