/*
 * The player's health. EnemyManager stops spawning, EnemyMovement stops chasing and
 * GameOverManager triggers GameOver once currentHealth is zero or below, so it starts above zero.
 */
using UnityEngine;

namespace CompleteProject
{
    public class PlayerHealth : MonoBehaviour
    {
        public int currentHealth = 100;         // The player's current health.
    }
}
