/*
 * Spawns enemies one at a time at tagged spawn points until the eneCount counter reaches zero.
 * Awake collects the points and creates a parent object for the enemies. Start launches the
 * SpawnWaves coroutine, and reSpawnEnemies reloads the counter and launches the coroutine again.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class EnemySpawner5 : MonoBehaviour
{
	public GameObject Player;
	public GameObject[]enemies;					
	public int startEnemyCount;				
	public float spawnWait;				
	public int waveWait;					
	public int startWait;							
	public int extraEnemiesPerWave;		
	public bool randomSpawnPositions;			
	public int eneCount;

	private GameObject enemyParent;					
	private int currentSpawnPosition;
	GameObject[]spawnObjects;		



	void Awake()
	{
		enemyParent = new GameObject("Enemies");
		// The points are gathered only once, so tagged objects added to the scene later are not
		// spawned from.
		spawnObjects = GameObject.FindGameObjectsWithTag("Gun spawn position");
	}


	void Start()
	{
		currentSpawnPosition = 0;  
		StartCoroutine(SpawnWaves());
	}

	
	IEnumerator SpawnWaves() 
	{
		yield return new WaitForSeconds(startWait);
		// Each pass spawns one enemy, waits spawnWait, advances the point, lowers eneCount and
		// then waits waveWait. With spawnWait 1 and waveWait 2, enemies arrive every 3 seconds
		// after the startWait delay.
		while(eneCount>0)
		{
				int random = Random.Range (0, enemies.Length);					
			// If the current point is within 10 units of the player, or Player is null, a
			// neighbouring point is used instead. That is the next index, or the previous one when
			// the current index is the last. With four points at index 3, the enemy appears at
			// index 2.
			if(Player!=null && Vector3.Distance(spawnObjects[currentSpawnPosition].transform.position , Player.transform.position) >10)
			{
				GameObject enemy = Instantiate (enemies [random], spawnObjects[currentSpawnPosition].transform.position, spawnObjects[currentSpawnPosition].transform.rotation);	
				enemy.transform.parent = enemyParent.transform;
			}
			else if(currentSpawnPosition != spawnObjects.Length-1)
			{
				GameObject enemy = Instantiate (enemies [random], spawnObjects[currentSpawnPosition+1].transform.position, spawnObjects[currentSpawnPosition+1].transform.rotation);	
				enemy.transform.parent = enemyParent.transform;
			}
			else
			{
				GameObject enemy = Instantiate (enemies [random], spawnObjects[currentSpawnPosition-1].transform.position , spawnObjects[currentSpawnPosition-1].transform.rotation);	
				enemy.transform.parent = enemyParent.transform;
			}
				
			// Integer Random.Range excludes its upper bound, so the index lands in 0 to Length-1.
			if(randomSpawnPositions)currentSpawnPosition = Random.Range(0,spawnObjects.Length);

			yield return new WaitForSeconds (spawnWait);

			if(!randomSpawnPositions)
			{
				
				// In sequential mode the index wraps from the last point back to 0.
				if(currentSpawnPosition!=(spawnObjects.Length-1))
				{
					currentSpawnPosition++;
				}
				else
				{
					currentSpawnPosition=0;
				}
					
			}
			eneCount--;
			yield return new WaitForSeconds(waveWait);		
			
			
		}


	}

	public void reSpawnEnemies(int count)
	{
		
		// If an earlier SpawnWaves loop is still running, both loops decrement this same counter.
		eneCount = count;
		StartCoroutine(SpawnWaves());
	}

}
