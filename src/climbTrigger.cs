using UnityEngine;

/// <summary>
/// A corner the player can climb round, from either of its two nodes to the other.
/// </summary>
public class climbTrigger : MonoBehaviour {
	public bool canUse = true;
	public climbNode node1;
	public climbNode node2;
	public bool node1Colliding;
	public bool node2Colliding;
	
	void Update () {
		node1Colliding = node1.isColliding && node1.collidingWith.tag == "Player";
		node2Colliding = node2.isColliding && node2.collidingWith.tag == "Player";
	}
}
