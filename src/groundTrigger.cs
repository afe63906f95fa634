using UnityEngine;

/// <summary>
/// The trigger under the player's feet: grounded while it touches anything but the player.
/// </summary>
public class groundTrigger : MonoBehaviour {
	public bool isGrounded;
	
	void OnTriggerEnter (Collider other) {
		if (other.tag != "Player") {
			isGrounded = true;
		}
	}
	
	void OnTriggerStay (Collider other) {
		if (other.tag != "Player") {
			isGrounded = true;
		}
	}
	
	void OnTriggerExit (Collider other) {
		if (other.tag != "Player") {
			isGrounded = false;
		}
	}
}
