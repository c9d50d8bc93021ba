/*
 * Loads a static choice from PlayerPrefs, or 1 when it was never saved.
 */
using UnityEngine;

public class StoreManager : MonoBehaviour 
{
	public static int Choser;
	public static void LoadChoser()
	{
		Choser = PlayerPrefs.GetInt ("ChoserSaved", 1);
	}
}
