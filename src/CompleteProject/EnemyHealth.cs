/*
 * The enemy's health. EnemyMovement keeps steering toward the player only while currentHealth is
 * above zero, so it starts above zero.
 */
using UnityEngine;

namespace CompleteProject
{
    public class EnemyHealth : MonoBehaviour
    {
        public int currentHealth = 100;         // The enemy's current health.
    }
}
