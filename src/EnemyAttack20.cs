// The gunman trigger of EnemyFireController20 (see GunmanTrigger).
public class EnemyAttack20 : GunmanTrigger<EnemyAttack20> {
	protected override void SetBulletFired(bool fired) { EnemyFireController20.isBulletFired = fired; }
}
