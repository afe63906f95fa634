/*
 * Forces the player's gravity into this pusher's direction whenever the player is in its trigger
 * with a different shiftDirection. Push stops the player and sets gravity to 9.8. If the player
 * was grounded, it lifts them half a unit off the old floor. It then sets the new gravity
 * direction and rotation. A push made in the air sets deactive, which blocks further pushes until
 * Update sees the player grounded again. Update also ties the bubbles to the visibility of the
 * PumpSpin2 mesh and widens the trigger while the player is grounded.
 */
using UnityEngine;

public class Pusher : isCollidingTrigger {
public int direction = 1;
public Material mat;
public ParticleEmitter bubbles;
float time;
PlayerController player;
public bool deactive;
BoxCollider col;
hideUntilShown pumperMesh;
void  Awake (){
player = (PlayerController)FindObjectOfType(typeof(PlayerController));
col = GetComponent<BoxCollider>();
col.center = new Vector3(0f,-0.1f,0f);

// Adds hideUntilShown to each mesh under the parent, and the PumpSpin2 lookup below relies on
// this.
MeshRenderer[] parentMeshes = transform.parent.GetComponentsInChildren<MeshRenderer>();
foreach (MeshRenderer rend in parentMeshes) {
	if (!rend.GetComponent<hideUntilShown>()) {
		rend.gameObject.AddComponent<hideUntilShown>();
	}
}
pumperMesh = transform.parent.FindChild("PumpSpin2").GetComponent<hideUntilShown>();


bubbles.emit = false;
}

void  OnTriggerEnter ( Collider other  ){
	if (other.name == "leftTrigger" || other.name == "rightTrigger") {
		// The player's side triggers named leftTrigger and rightTrigger are excluded from this
		// collider.
		Physics.IgnoreCollision(collider, other);

	}
	// Enter and stay both push, and Push checks the same direction again along with deactive and
	// climbing.
	if (other.tag == "Player" && !player.stopped && player.shiftDirection != direction) {
		Push();
	}

}

void OnTriggerStay (Collider other) {
	if (other.name == "leftTrigger" || other.name == "rightTrigger") {
		Physics.IgnoreCollision(collider, other);
		
	}
if (other.tag == "Player" && !player.stopped && player.shiftDirection != direction) {
	Push();
}

}
void Push () {
if (player.shiftDirection != direction && !deactive && !player.aManager.climbing) {
	player.shiftDirection = direction;
	player.rigidbody.velocity = Vector3.zero;
	player.zeroMoveX();
	player.doing.pusherFalling = true;
	player.gravity = 9.8f;
	print ("pushed");
	if (player.gTrig.isGrounded) {
		if (player.shiftDirection != direction + 1 || player.shiftDirection != direction - 1) {
			Vector3 pos = new Vector3();
			// The offset uses currentGD from before the push, since it is reassigned below, and
			// points away from the old floor: South gives y + 0.5, North y - 0.5, East x - 0.5 and
			// West x + 0.5.
			if (player.currentGD == PlayerController.gravityDirections.South) {
				if (!player.aManager.flipped) {
					pos = new Vector3(player.transform.position.x, player.transform.position.y + 0.5f, 0f);
				}
				if (player.aManager.flipped) {
					pos = new Vector3(player.transform.position.x, player.transform.position.y + 0.5f, 0f);
				}
			}
			if (player.currentGD == PlayerController.gravityDirections.North) {
				if (!player.aManager.flipped) {
					pos = new Vector3(player.transform.position.x, player.transform.position.y - 0.5f, 0f);
				}
				if (player.aManager.flipped) {
					pos = new Vector3(player.transform.position.x, player.transform.position.y - 0.5f, 0f);
				}
			}
			if (player.currentGD == PlayerController.gravityDirections.East) {
				if (!player.aManager.flipped) {
					pos = new Vector3(player.transform.position.x - 0.5f, player.transform.position.y, 0f);
				}
				if (player.aManager.flipped) {
					pos = new Vector3(player.transform.position.x - 0.5f, player.transform.position.y, 0f);
				}
			}
			if (player.currentGD == PlayerController.gravityDirections.West) {
				if (!player.aManager.flipped) {
					pos = new Vector3(player.transform.position.x + 0.5f, player.transform.position.y, 0f);
				}
				if (player.aManager.flipped) {
					pos = new Vector3(player.transform.position.x + 0.5f, player.transform.position.y, 0f);
				}
			}
			player.transform.position = pos;
		}
	}
	// 1 is South at 0°, 2 East at 90°, 3 North at 180° and 4 West at 270°. Any other value still
	// sets shiftDirection but leaves currentGD and the rotation as they were.
	switch(direction) {
	case 1 :
		player.currentGD = PlayerController.gravityDirections.South;
		player.transform.eulerAngles = Vector3.zero;
		break;
	case 2 :
		player.currentGD = PlayerController.gravityDirections.East;
		player.transform.eulerAngles = new Vector3(0,0,90);
		break;
	case 3 :
		player.currentGD = PlayerController.gravityDirections.North;
		player.transform.eulerAngles = new Vector3(0,0,180);
		break;
	case 4 :
		player.currentGD = PlayerController.gravityDirections.West;
		player.transform.eulerAngles = new Vector3(0,0,270);
		break;
	}

// A push made in the air disables this pusher until the player lands.
if (!player.gTrig.isGrounded) {
	deactive = true ;
}
// Records where the player was when the push ended.
player.leavePos = player.transform.position;
player.airControl = true;
}

}
void Update () {
if (!pumperMesh.hidden) {
	bubbles.emit = true;
}
else {
	bubbles.emit = false;
}
// The trigger is 0.6 wide while the player is grounded and 0.2 wide while airborne.
if (player.gTrig.isGrounded) {
	col.size = new Vector3(0.6f,1.1f,0.6f);
	deactive = false ;
}
else {
	col.size = new Vector3(0.2f,1.1f,0.6f);
}
}

}
