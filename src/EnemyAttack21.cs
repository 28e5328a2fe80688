/*
 * The gunman trigger of EnemyFireController21. While hero is within 25 units it raises
 * EnemyFireController21.isBulletFired once and closes the static bulletnew gate, which
 * EnemyFireController21's ChkFalse opens again after the shot; out of range it clears
 * isBulletFired. distance is static, so every instance shares it.
 */
using UnityEngine;

public class EnemyAttack21 : MonoBehaviour {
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
				EnemyFireController21.isBulletFired = true;
			}
		}
		else {
			EnemyFireController21.isBulletFired = false;
		}
	}
}
