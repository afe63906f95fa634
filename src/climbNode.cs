using UnityEngine;

/// <summary>
/// One end of a climbTrigger; orientation is the gravity a player must have to climb from here.
/// </summary>
public class climbNode : isCollidingTrigger {
	public PlayerController.gravityDirections orientation;
}
