// The gunman trigger of EnemyFireController1 (see GunmanTrigger).
public class EnemyAttack1 : GunmanTrigger<EnemyAttack1> {
	protected override void SetBulletFired(bool fired) { EnemyFireController1.isBulletFired = fired; }
}
