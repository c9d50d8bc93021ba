/*
 * Keeps its object across scene loads and holds two static flags.
 */
using UnityEngine;

public class ADMOB : MonoBehaviour 
{
	public static bool once, Once2;
	void Awake()
	{
		DontDestroyOnLoad (gameObject);
	}
}
