/*
 * The spawner that CarController switches on through enabled at "destination lvl12", beside the
 * EnemySpawner that the MainCamera also holds. Its code is EnemySpawnerBase's: Awake gathers the
 * "Police spawn position" points, and Start, which runs when the component is first enabled,
 * begins SpawnWaves.
 */
using UnityEngine;

public class EnemySpawner2 : EnemySpawnerBase {
}
