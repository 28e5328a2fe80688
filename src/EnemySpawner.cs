/*
 * The spawner that lvlStart, lvlStart1, lvlStart2, CarController, gameplay1/6/9 and helidestination
 * switch on through enabled. Its code is EnemySpawnerBase's: Awake gathers the
 * "Police spawn position" points, and Start, which runs when the component is first enabled,
 * begins SpawnWaves.
 */
using UnityEngine;

public class EnemySpawner : EnemySpawnerBase {
}
