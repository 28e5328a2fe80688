// The gunman trigger of EnemyFireController25 (see GunmanTrigger).
public class EnemyAttack25 : GunmanTrigger<EnemyAttack25> {
	protected override void SetBulletFired(bool fired) { EnemyFireController25.isBulletFired = fired; }
}
