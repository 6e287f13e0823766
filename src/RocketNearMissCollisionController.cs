/*
 * Broadcasts RocketNearMiss each time another collider leaves this object's trigger.
 */
using UnityEngine;

public class RocketNearMissCollisionController : MonoBehaviour {
	void OnTriggerExit (Collider other){
		Messenger.Broadcast("RocketNearMiss");
	}
}
