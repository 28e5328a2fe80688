/*
 * On collision, marks ground contact when the other object's tag matches an entry in Tag, but
 * never for AirportTag.
 */
using UnityEngine;using System.Collections;
public class FlightOnHit:MonoBehaviour{public AudioClip[]SoundOnHit;public string[]Tag={"Scene"};public string AirportTag="Airport";public int Damage=100;public FlightOnHit(){}void Start(){}void OnCollisionEnter(Collision collision){bool IsGround=false;for(int i=0;i<Tag.Length;i++){if(collision.gameObject.tag==Tag[i])IsGround=true;if(collision.gameObject.tag==AirportTag)IsGround=false;}}}
