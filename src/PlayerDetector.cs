/*
 * Sits on each enemy of the punch-fight levels. tag is this enemy's 1-based number in
 * enemyDetector.Enemies, which DetectEnemyNum copies into enemyTag when its ray hits the enemy; it
 * is an int and hides Component.tag. The enemy so picked, while it is still tagged Enemy, writes
 * its distance to the Player into the shared distance from its Start and each frame; enemyDetector
 * compares that with 1.5, and sets it to 5 when the enemy is beaten (enemyDeath retags it "Done",
 * so the 5 stands until the ray picks the next enemy).
 */
using UnityEngine;

public class PlayerDetector : MonoBehaviour {
	public static float distance;
	public new int tag;

	void Start()
	{
		Measure();
	}

	void Update()
	{
		Measure();
	}

	void Measure()
	{
		if (tag == DetectEnemyNum.enemyTag && CompareTag("Enemy"))
		{
			GameObject player = GameObject.FindWithTag("Player");
			if (player)
			{
				distance = Vector3.Distance(transform.position, player.transform.position);
			}
		}
	}
}
