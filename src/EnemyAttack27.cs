// The gunman trigger of EnemyFireController27 (see GunmanTrigger).
public class EnemyAttack27 : GunmanTrigger<EnemyAttack27> {
	protected override void SetBulletFired(bool fired) { EnemyFireController27.isBulletFired = fired; }
}
