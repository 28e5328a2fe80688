// The gunman trigger of EnemyFireController22 (see GunmanTrigger).
public class EnemyAttack22 : GunmanTrigger<EnemyAttack22> {
	protected override void SetBulletFired(bool fired) { EnemyFireController22.isBulletFired = fired; }
}
