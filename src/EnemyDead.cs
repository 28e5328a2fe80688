/*
 * When this enemy dies, adds ScoreAdd (250 by default) and one kill to the GameManager, only if
 * the killer has a PlayerManager.
 */
using UnityEngine;using System.Collections;
public class EnemyDead:FlightOnDead{public int ScoreAdd=250;public EnemyDead(){}void Start(){}
public override void OnDead(GameObject killer){if(killer && killer.gameObject.GetComponent<PlayerManager>()){GameManager Game=(GameManager)FindObjectOfType(typeof(GameManager));Game.AddScore(ScoreAdd);}base.OnDead(killer);}}
