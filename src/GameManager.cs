/*
 * Keeps score and kills, both zeroed at Start. Each AddScore call also counts one kill, and
 * GameOver sets the scene's GameUI Mode to 1.
 */
using UnityEngine;using System.Collections;
public class GameManager:MonoBehaviour{public int Score;public int Killed;
public GameManager(){}void Start(){Score=0;Killed=0;}void Update(){}
public void AddScore(int score){Score+=score;Killed++;}void OnGUI(){}public void GameOver(){GameUI GameUI=(GameUI)FindObjectOfType(typeof(GameUI));if(GameUI){GameUI.Mode=1;}}}
