using UnityEngine;

/// <summary>
/// Records whether something is inside the trigger and what touched it last.
/// </summary>
public class isCollidingTrigger : MonoBehaviour {
	public bool isColliding;
	public Collider collidingWith;
	
	void OnTriggerEnter (Collider other) {
		isColliding = true;
		collidingWith = other;
	}
	
	void OnTriggerStay (Collider other) {
		isColliding = true;
		collidingWith = other;
	}
	
	void OnTriggerExit (Collider other) {
		isColliding = false;
	}
}
