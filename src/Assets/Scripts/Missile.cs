/*
 * Holds a shared static enemy missile speed.
 */
using UnityEngine;

public class Missile : MonoBehaviour 
{
	public static float EnemyMissileSpeed;
}
