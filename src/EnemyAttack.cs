/*
 * The gunman trigger of EnemyFireController. While hero is within 25 units it raises
 * EnemyFireController.isBulletFired once and closes the static bulletnew gate, which
 * EnemyFireController's ChkFalse opens again after the shot; out of range it clears
 * isBulletFired. distance is static, so every instance shares it.
 */
using UnityEngine;

public class EnemyAttack : MonoBehaviour {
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
				EnemyFireController.isBulletFired = true;
			}
		}
		else {
			EnemyFireController.isBulletFired = false;
		}
	}
}
