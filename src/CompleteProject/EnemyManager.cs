/*
 * Spawns copies of the enemy prefab at a randomly chosen spawn point on a fixed repeating timer,
 * for as long as the player still has health.
 */
using UnityEngine;

namespace CompleteProject
{
    public class EnemyManager : MonoBehaviour
    {
        public PlayerHealth playerHealth;       // Reference to the player's heatlh.
        public GameObject enemy;                // The enemy prefab to be spawned.
        /// <summary>
        /// Needs at least one entry: with an empty array Random.Range(0, 0) returns 0 and the index
        /// lookup throws.
        /// </summary>
        public Transform[] spawnPoints;
        /// <summary>
        /// Read only once in Start, so changing it later leaves the running schedule as it was.
        /// </summary>
        public float spawnTime = 3f;            // How long between each spawn.


        void Start ()
        {
            // Call the Spawn function after a delay of the spawnTime and then continue to call after the same amount of time.
            InvokeRepeating ("Spawn", spawnTime, spawnTime);
        }


        /// <summary>
        /// Keeps running every spawnTime seconds after the player dies, because the health check
        /// below only skips a spawn and never cancels the repeating invoke.
        /// </summary>
        void Spawn ()
        {
            // If the player has no health left...
            if(playerHealth.currentHealth <= 0f)
            {
                // ... exit the function.
                return;
            }

            // Find a random index between zero and one less than the number of spawn points.
            int spawnPointIndex = Random.Range (0, spawnPoints.Length);

            // Create an instance of the enemy prefab at the randomly selected spawn point's position and rotation.
            Instantiate (enemy, spawnPoints[spawnPointIndex].position, spawnPoints[spawnPointIndex].rotation);
        }
    }
}
