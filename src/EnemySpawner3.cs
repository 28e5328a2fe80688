/*
 * Spawns enemies one at a time at objects tagged "Police spawn position", preferring the current
 * point when it is more than 1 unit from Player and otherwise using a neighbouring point. Awake
 * collects the spawn points and makes an "Enemies" parent, Start begins SpawnWaves, and
 * reSpawnEnemies restarts it with a new count. Each pass creates one random prefab, advances the
 * spawn index and lowers eneCount until nothing is left.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class EnemySpawner3 : MonoBehaviour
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
    /// Remaining enemies to spawn; zero or less stops the loop, or skips it entirely at start.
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
        // One enemy per pass, separated by spawnWait plus waveWait. With startWait 0, spawnWait 1
        // and waveWait 4, spawns come at 0, 5 and 10 seconds.
        while ((eneCount) > 0)
        {
            int random = Random.Range(0, enemies.Length);							// Chooses a random enemy from the array.        
            // Only a point within 1 unit of Player, or a missing Player, triggers the fallback;
            // the fallback point is used without a distance check.
            if (Player != null && Vector3.Distance(spawnObjects[currentSpawnPosition].transform.position, Player.transform.position) > 1)
            {

                GameObject enemy = Instantiate(enemies[random], spawnObjects[currentSpawnPosition].transform.position, spawnObjects[currentSpawnPosition].transform.rotation);
                enemy.transform.parent = enemyParent.transform;							// Prettify the hierarchy by setting all enemies to be spawned into the 'enemyParent' gameobject.


            }
            else
            {
                // Falls back to the following index, or the preceding one when the current index
                // is the last.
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

            // The int overload of Random.Range excludes its upper bound, so with three points this
            // returns 0, 1 or 2.
            if (randomSpawnPositions)
            {
                currentSpawnPosition = Random.Range(0, spawnObjects.Length);				// Set the next spawn position to a random index if the public bool is true.
            }

            yield return new WaitForSeconds(spawnWait);											// Waits for 'spawnWait' seconds before spawning the next enemy.

            // Without random placement the index steps forward each pass and wraps to 0 after the
            // last point.
            if (!randomSpawnPositions)
            {
                if (currentSpawnPosition != spawnObjects.Length - 1)
                {

                    currentSpawnPosition++;
                }
                else
                    currentSpawnPosition = 0;
            }
            // Decremented after the spawnWait delay, so during that wait the count still includes
            // the enemy just spawned.
            eneCount--;
            yield return new WaitForSeconds(waveWait);											// Waits for 'waveWait' seconds before spawning the next enemy wave.     

        }

    }


    /// <summary>
    /// Launches a fresh SpawnWaves that waits startWait first. A loop already running keeps going,
    /// and both loops lower the same eneCount.
    /// </summary>
    public void reSpawnEnemies(int count)
    {
        eneCount = count;
        StartCoroutine(SpawnWaves());

    }

}
