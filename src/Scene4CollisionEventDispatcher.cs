/*
 * Forwards each Unity trigger entry on this object as a TriggerEvent carrying this object and the
 * entering collider.
 */
using UnityEngine;

public class Scene4CollisionEventDispatcher : MonoBehaviour {
	

		public delegate void OnTriggerEventDelegate (GameObject sender, Collider other);

		public delegate void OnCollisionEventDelegate (Collision collision);
		
		public event OnTriggerEventDelegate TriggerEvent;
		public void OnTriggerEnter(Collider collision){
			if (TriggerEvent != null) {
				TriggerEvent(gameObject, collision);
			}
		}
	
}
