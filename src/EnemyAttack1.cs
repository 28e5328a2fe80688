/*
 * The gunman trigger of EnemyFireController1. While hero is within 25 units it raises
 * EnemyFireController1.isBulletFired once and closes the static bulletnew gate, which
 * EnemyFireController1's ChkFalse opens again after the shot; out of range it clears
 * isBulletFired. distance is static, so every instance shares it.
 */
using UnityEngine;

public class EnemyAttack1 : MonoBehaviour {
	public GameObject hero;
	public static bool bulletnew;
	void Start()
	{
		bulletnew = false;
	}

	static float distance = 0;
	void Update()
	{
		if (hero) {
			distance = Vector3.Distance (hero.transform.position, transform.position);
		}
		if (distance <= 25.0f) {
			if (!bulletnew) {
				bulletnew = true;
				EnemyFireController1.isBulletFired = true;
			}
		}
		else {
			EnemyFireController1.isBulletFired = false;
		}
	}
}
