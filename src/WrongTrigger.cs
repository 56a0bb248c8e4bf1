using UnityEngine;

/*
 * WrongTrigger
 * 
 * In Racing Mode the WrongTrigger object was placed onto a collider which
 * indicated that a player is on the wrong side of the track to fail.
 * 
 */

public class WrongTrigger : MonoBehaviour {

}
