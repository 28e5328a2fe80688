// The gunman trigger of EnemyFireController23 (see GunmanTrigger).
public class EnemyAttack23 : GunmanTrigger<EnemyAttack23> {
	protected override void SetBulletFired(bool fired) { EnemyFireController23.isBulletFired = fired; }
}
