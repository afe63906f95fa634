using UnityEngine;
using System.Collections;

/// <summary>
/// The player's animated moves: the climb round a corner, landing, and the negater switch-off.
/// </summary>
public class animationManager : MonoBehaviour {
	public bool climbing;
	public bool landing;
	public bool flipped;
	public bool killerDead;
	
	PlayerController player;
	bool wasGrounded;
	
	void Awake () {
		player = GetComponent<PlayerController>();
	}
	
	void Update () {
		if (player.gTrig.isGrounded && !wasGrounded) {
			StartCoroutine("land");
		}
		wasGrounded = player.gTrig.isGrounded;
	}
	
	IEnumerator land () {
		landing = true;
		yield return new WaitForSeconds(0.2f);
		landing = false;
	}
	
	/// <summary>
	/// Takes half a second, then stands the player on the target node with its orientation as gravity.
	/// </summary>
	IEnumerator climb (climbNode node) {
		climbing = true;
		yield return new WaitForSeconds(0.5f);
		worldManager manager = (worldManager)FindObjectOfType(typeof(worldManager));
		// Gravity directions run South, East, North, West, so shiftDirection is the index plus one.
		player.currentGD = node.orientation;
		player.shiftDirection = (int)node.orientation + 1;
		player.transform.eulerAngles = new Vector3(0, 0, 90 * (int)node.orientation);
		player.transform.position = node.transform.position;
		if (manager.turnAroundOnClimb) {
			flipped = !flipped;
		}
		climbing = false;
	}
	
	IEnumerator deactivateNegater (Negater negater) {
		yield return StartCoroutine(negater.offAnimations());
	}
}
