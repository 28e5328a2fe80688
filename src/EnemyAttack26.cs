// The gunman trigger of EnemyFireController26 (see GunmanTrigger).
public class EnemyAttack26 : GunmanTrigger<EnemyAttack26> {
	protected override void SetBulletFired(bool fired) { EnemyFireController26.isBulletFired = fired; }
}
