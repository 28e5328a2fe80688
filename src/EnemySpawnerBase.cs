/*
 * The code of EnemySpawner, EnemySpawner1 and EnemySpawner2, kept once in a base that no script
 * looks up, so that each GetComponent<EnemySpawnerN>() finds only its own component. It releases
 * enemies one at a time at scene objects tagged "Police spawn position". It prefers the
 * current point when it is more than 10 units from Player, and otherwise falls back to a
 * neighbouring point. Awake gathers the spawn points and creates an "Enemies" parent, Start
 * launches SpawnWaves, and reSpawnEnemies starts it again with a new count. Each pass spawns one
 * random prefab, moves on to another spawn point and lowers eneCount until it reaches zero.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public abstract class EnemySpawnerBase : MonoBehaviour
{

    public GameObject Player;
    public GameObject[] enemies;                                                // An array of enemy prefabs to be spawned.
    public int startEnemyCount;
    public	float spawnWait;										// The amount of time between each spawn.
    public int waveWait;											// The amount of time between each wave.
    public int startWait;											// The amount of time before spawning starts.
    public int extraEnemiesPerWave;									// The amount of enemies per wave.
    public bool randomSpawnPositions = false;								// Whether or not the enemies will spawn at random positions.
    /// <summary>
    /// Enemies still to spawn; the loop ends at zero, and a value of 0 or less at start spawns
    /// nothing.
    /// </summary>
    public int eneCount;

    private GameObject enemyParent;	                                        // Optional parenting of spawned enemies. Helps keep the scene tidy.
    private GameObject[] spawnObjects;							                // List of the enemy spawn positions.
    private int currentSpawnPosition = 0;                                       // Current index of the enemy spawn positions list.


    void Awake()
    {
        enemyParent = new GameObject("Enemies");
        spawnObjects = GameObject.FindGameObjectsWithTag("Police spawn position");
    }


    // Use this for initialization
    void Start()
    {
        currentSpawnPosition = 0;
        StartCoroutine(SpawnWaves());
    }

    IEnumerator SpawnWaves()
    {

        yield return new WaitForSeconds(startWait);										    // Waits for the amount of seconds specified by 'startWait' before beginning the spawning process.
        // Each pass spawns exactly one enemy, so spawns are spaced by spawnWait plus waveWait. For
        // example, startWait 3, spawnWait 2 and waveWait 5 give spawns at 3, 10 and 17 seconds.
        while ((eneCount) > 0)
        {
             int random = Random.Range(0, enemies.Length);							// Chooses a random enemy from the array.        
             // A missing Player also takes the fallback, and the neighbouring point it uses is not
             // distance-checked.
             if (Player != null && Vector3.Distance(spawnObjects[currentSpawnPosition].transform.position, Player.transform.position) > 10)
             {

                 GameObject enemy = Instantiate(enemies[random], spawnObjects[currentSpawnPosition].transform.position, spawnObjects[currentSpawnPosition].transform.rotation);
                 enemy.transform.parent = enemyParent.transform;							// Prettify the hierarchy by setting all enemies to be spawned into the 'enemyParent' gameobject.


             }
             else
             {
                 // The fallback uses the next index, or the previous one when the current index is
                 // the last.
                 if (currentSpawnPosition != spawnObjects.Length - 1)
                 {

                     GameObject enemy = Instantiate(enemies[random], spawnObjects[currentSpawnPosition + 1].transform.position, spawnObjects[currentSpawnPosition + 1].transform.rotation);
                     enemy.transform.parent = enemyParent.transform;							// Prettify the hierarchy by setting all enemies to be spawned into the 'enemyParent' gameobject.


                 }
                 else
                 {

                     GameObject enemy = Instantiate(enemies[random], spawnObjects[currentSpawnPosition - 1].transform.position, spawnObjects[currentSpawnPosition - 1].transform.rotation);
                     enemy.transform.parent = enemyParent.transform;							// Prettify the hierarchy by setting all enemies to be spawned into the 'enemyParent' gameobject.
                 }

             }

            // Random.Range with ints excludes the upper bound, so with four points this picks 0, 1,
            // 2 or 3.
            if (randomSpawnPositions)
            {
                currentSpawnPosition = Random.Range(0, spawnObjects.Length);				// Set the next spawn position to a random index if the public bool is true.
            }

            yield return new WaitForSeconds(spawnWait);											// Waits for 'spawnWait' seconds before spawning the next enemy.

            // Sequential mode walks the points in order and wraps from the last back to 0.
            if (!randomSpawnPositions)
            {
                if (currentSpawnPosition != spawnObjects.Length - 1)
                {

                    currentSpawnPosition++;
                }
                else
                    currentSpawnPosition = 0;
            }
            // Lowered only after the spawnWait delay, so eneCount still includes the just-spawned
            // enemy during that wait.
            eneCount--;
            yield return new WaitForSeconds(waveWait);											// Waits for 'waveWait' seconds before spawning the next enemy wave.     

        }

    }


    /// <summary>
    /// Starts another SpawnWaves, which waits startWait again. If an earlier loop is still running,
    /// both loops lower the same eneCount.
    /// </summary>
    public void reSpawnEnemies(int count)
    {
        eneCount = count;
        StartCoroutine(SpawnWaves());

    }

}
