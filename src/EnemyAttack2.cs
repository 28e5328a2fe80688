// The gunman trigger of EnemyFireController2 (see GunmanTrigger).
public class EnemyAttack2 : GunmanTrigger<EnemyAttack2> {
	protected override void SetBulletFired(bool fired) { EnemyFireController2.isBulletFired = fired; }
}
