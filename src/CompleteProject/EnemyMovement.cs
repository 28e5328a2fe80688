/*
 * Steers a NavMeshAgent toward the object tagged Player every frame, but only while both this
 * enemy and the player have health above zero.
 */
using UnityEngine;
using UnityEngine.AI;

namespace CompleteProject
{
    public class EnemyMovement : MonoBehaviour
    {
        Transform player;               
        PlayerHealth playerHealth;      
        EnemyHealth enemyHealth;        
        NavMeshAgent nav;               


        void Awake ()
        {
            player = GameObject.FindGameObjectWithTag ("Player").transform;
            playerHealth = player.GetComponent <PlayerHealth> ();
            enemyHealth = GetComponent <EnemyHealth>();
            nav = GetComponent <NavMeshAgent> ();
        }


        void Update ()
        {
            if(enemyHealth.currentHealth > 0 && playerHealth.currentHealth > 0)
            {
                nav.SetDestination (player.position);
            }
            else
            {
                // Once either side's health hits zero the agent is switched off, and this class
                // never turns it back on, so the enemy stays put.
                nav.enabled = false;
            }
        }
    }
}
