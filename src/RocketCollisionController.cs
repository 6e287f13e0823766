using UnityEngine;

public class RocketCollisionController : MonoBehaviour {
	/// <summary>
	/// Fires when an object enters the rocket's hit trigger, which ends the run.
	/// </summary>
	void OnTriggerEnter (Collider other){
		Messenger.Broadcast("RocketHit");
	}
}
