/*
 * The gunman trigger of EnemyFireController27. While hero is within 25 units it raises
 * EnemyFireController27.isBulletFired once and closes the static bulletnew gate, which
 * EnemyFireController27's ChkFalse opens again after the shot; out of range it clears
 * isBulletFired. distance is static, so every instance shares it.
 */
using UnityEngine;

public class EnemyAttack27 : MonoBehaviour {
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
				EnemyFireController27.isBulletFired = true;
			}
		}
		else {
			EnemyFireController27.isBulletFired = false;
		}
	}
}
