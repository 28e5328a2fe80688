/*
 * Two shared counters. playerMinHealt is lowered by 0.02 each time the Player enters a gunman's
 * shot trigger (the EnemyFireController scripts and EnemyController2), and enemyCounter is raised
 * by fireController1 for each Boss or Enemy it kills. Nothing in the game reads either value back.
 */
using UnityEngine;

public class TimeController1 : MonoBehaviour {
	public static float playerMinHealt;
	public static int enemyCounter;
}
