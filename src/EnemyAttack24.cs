// The gunman trigger of EnemyFireController24 (see GunmanTrigger).
public class EnemyAttack24 : GunmanTrigger<EnemyAttack24> {
	protected override void SetBulletFired(bool fired) { EnemyFireController24.isBulletFired = fired; }
}
