/*
 * The spawner that gameplay10 switches on through enabled at the "lastdesti" trigger. It is
 * EnemySpawnerBase's code under this name: Awake gathers the "Police spawn position" points, and
 * Start, which runs when the component is first enabled, begins SpawnWaves.
 */
using UnityEngine;

public class EnemySpawner1 : EnemySpawnerBase {
}
