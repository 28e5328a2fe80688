/*
 * Base death hook: OnDead receives the killer and does nothing unless a subclass overrides it.
 */
using UnityEngine;using System.Collections;
public class FlightOnDead:MonoBehaviour{public FlightOnDead(){}void Start(){}public virtual void OnDead(GameObject killer){}}
