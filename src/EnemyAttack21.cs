// The gunman trigger of EnemyFireController21 (see GunmanTrigger).
public class EnemyAttack21 : GunmanTrigger<EnemyAttack21> {
	protected override void SetBulletFired(bool fired) { EnemyFireController21.isBulletFired = fired; }
}
