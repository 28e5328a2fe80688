// The gunman trigger of EnemyFireController (see GunmanTrigger).
public class EnemyAttack : GunmanTrigger<EnemyAttack> {
	protected override void SetBulletFired(bool fired) { EnemyFireController.isBulletFired = fired; }
}
