/*
 * Data for the punch-fight levels. distance is the shared player-to-enemy distance that
 * enemyDetector compares with 1.5 (and sets to 5 when an enemy is beaten). tag is this enemy's
 * 1-based number in enemyDetector.Enemies, which DetectEnemyNum copies into enemyTag when its ray
 * hits the enemy; it is an int and hides Component.tag.
 */
using UnityEngine;

public class PlayerDetector : MonoBehaviour {
	public static float distance;
	public new int tag;
}
