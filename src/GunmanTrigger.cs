/*
 * The gunman trigger that EnemyAttack, EnemyAttack1, EnemyAttack2 and EnemyAttack20-27 share, as
 * EnemyAttack4-19 do it: while hero is within 25 units it raises its fire controller's
 * isBulletFired once and closes the static bulletnew gate, which that controller's ChkFalse opens
 * again after the shot; out of range it clears isBulletFired. bulletnew and distance are static
 * per trigger class, so every instance of one class shares them.
 */
using UnityEngine;

public abstract class GunmanTrigger<T> : MonoBehaviour where T : GunmanTrigger<T> {
	public GameObject hero;
	public static bool bulletnew;
	/// <summary>Writes the isBulletFired of this trigger's fire controller.</summary>
	protected abstract void SetBulletFired(bool fired);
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
				SetBulletFired(true);
			}
		}
		else {
			SetBulletFired(false);
		}
	}
}
