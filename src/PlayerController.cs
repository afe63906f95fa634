using UnityEngine;

[System.Serializable]
public class Doing{
	public bool won;
	public bool dead;
	public bool climbing;
	public bool pusherFalling;
}

/// <summary>
/// The player: gravity direction, life and the states the other scripts read.
/// </summary>
public class PlayerController : MonoBehaviour {
	
	public enum gravityDirections {South, East, North, West}
	public gravityDirections currentGD;
	// 1 South, 2 East, 3 North, 4 West.
	public int shiftDirection = 1;
	
	public bool isDead;
	public bool stopped;
	public Doing doing;
	
	public groundTrigger gTrig;
	public animationManager aManager;
	public gate Gate;
	
	public float gravity = 9.8f;
	public Vector3 leavePos;
	public bool airControl;
	
	float moveX;
	
	void Awake () {
		aManager = GetComponent<animationManager>();
		Gate = (gate)FindObjectOfType(typeof(gate));
		gTrig = GetComponentsInChildren<groundTrigger>()[0];
	}
	
	void Update () {
		doing.dead = isDead;
		doing.won = Gate.endLevel;
		doing.climbing = aManager.climbing;
		stopped = doing.dead || doing.won;
	}
	
	public void zeroMoveX () {
		moveX = 0;
	}
}
