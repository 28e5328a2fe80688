/*
 * The walking behaviour of CarController's passenger (person1). CarController only switches it
 * on through enabled; it has no members of its own.
 */
using UnityEngine;

public class charterscript2 : MonoBehaviour {
}
