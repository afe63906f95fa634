/*
 * Links two trigger pads with a countdown that repeats every checkTime seconds. At each zero the
 * countdown resets and teleAnim plays. A grounded player who is not stopped, stands on a pad and
 * has shiftDirection matching that pad's direction is then moved to the other pad and given that
 * pad's direction. While such a player waits in the last warpStart seconds, the chromatic
 * aberration on the scene's Vignetting rises. After a reset it falls back to 0. Nothing runs in
 * the first 4.8 s of the level.
 */
using UnityEngine;

public class Teleporter : MonoBehaviour {
public float teleportCountdown;
public float checkTime = 5;
public isCollidingTrigger teleporter1;
public isCollidingTrigger teleporter2;
PlayerController player;
public int teleporter1Direction;
public int teleporter2Direction;
Vignetting warp;
public float warpStart;
public float vignettingAmount;
public float timeOffset = 1.8f;
public Animation teleAnim;
void  Awake (){
// These fixed values replace any inspector values for warpStart, vignettingAmount and checkTime.
warpStart = 1f;
vignettingAmount = 100f;
checkTime = 5f;
// The offset lowers the starting countdown by 5; for example an inspector value of 0 becomes -5,
// so the first cycle after 4.8 s fires at once.
teleportCountdown -= checkTime;
player = (PlayerController)FindObjectOfType(typeof(PlayerController));
warp = (Vignetting)FindObjectOfType(typeof(Vignetting));

// Climb nodes are repositioned only when teleAnim is assigned, and they are looked up under its
// transform.
if (teleAnim) {
	MeshRenderer rend = teleAnim.transform.FindChild("Teleporter").GetComponent<MeshRenderer>();
	rend.material.renderQueue = -1;

	climbTrigger bottomLeftNode = null;
	climbTrigger bottomRightNode = null;
	climbTrigger topLeftNode = null;
	climbTrigger topRightNode = null;
	if (teleAnim.transform.FindChild("BottomLeftCT")) {
		bottomLeftNode = teleAnim.transform.FindChild("BottomLeftCT").GetComponent<climbTrigger>();
	}
	if (teleAnim.transform.FindChild("BottomRightCT")) {
		bottomRightNode = teleAnim.transform.FindChild("BottomRightCT").GetComponent<climbTrigger>();
	}
	if (teleAnim.transform.FindChild("TopLeftCT")) {
		topLeftNode = teleAnim.transform.FindChild("TopLeftCT").GetComponent<climbTrigger>();
	}
	if (teleAnim.transform.FindChild("TopRightCT")) {
		topRightNode = teleAnim.transform.FindChild("TopRightCT").GetComponent<climbTrigger>();
	}
	if (bottomLeftNode) {
		bottomLeftNode.node1.transform.localPosition = new Vector3(0.24f,0.7f,0f);
		bottomLeftNode.node2.transform.localPosition = new Vector3(0.7f,0.24f,0f);
	}
	if (bottomRightNode) {
		bottomRightNode.node1.transform.localPosition = new Vector3(0.24f,0.7f,0f);
		bottomRightNode.node2.transform.localPosition = new Vector3(0.7f,0.24f,0f);
	}
	if (topLeftNode) {
		topLeftNode.node1.transform.localPosition = new Vector3(0.24f,0.7f,0f);
		topLeftNode.node2.transform.localPosition = new Vector3(0.7f,0.24f,0f);
	}
	if (topRightNode) {
		topRightNode.node1.transform.localPosition = new Vector3(0.24f,0.7f,0f);
		topRightNode.node2.transform.localPosition = new Vector3(0.7f,0.24f,0f);
	}
}
}

void  Update (){

if (Time.timeSinceLevelLoad > 4.8f) {
	if (teleporter1.isColliding && teleporter1.collidingWith.tag == "Player" && player.gTrig.isGrounded && teleportCountdown < warpStart) {
		// The rate is vignettingAmount / warpStart per second, so with 100 and 1 the intensity
		// gains about 100 over the final second.
		warp.chromaticAberrationIntensity += Time.deltaTime*vignettingAmount/warpStart;
	}
	if (teleporter2.isColliding && teleporter2.collidingWith.tag == "Player" && player.gTrig.isGrounded && teleportCountdown < warpStart) {
		warp.chromaticAberrationIntensity += Time.deltaTime*vignettingAmount/warpStart;
	}
	// Right after a reset the countdown is 5, above warpStart, so the intensity falls at the same
	// rate and is clamped at 0.
	if (teleportCountdown > warpStart) {
		if (warp.chromaticAberrationIntensity > 0f) {
			warp.chromaticAberrationIntensity -= Time.deltaTime*vignettingAmount/warpStart;
		}
		if (warp.chromaticAberrationIntensity <= 0f) {
			warp.chromaticAberrationIntensity = 0f;
		}
	}
	
	if (teleportCountdown > 0) {
		teleportCountdown -= Time.deltaTime;
	}
	else {
		// Resets before the teleport checks, so the next cycle starts counting whether or not
		// anyone moved.
		teleportCountdown = checkTime ;
		
		if (teleAnim) {
			teleAnim.Play ("teleporterAnim");
		}
		// Pad 1 sends the player to pad 2's position and direction, and pad 2 does the reverse.
		if (teleporter1.isColliding && player.shiftDirection == teleporter1Direction && teleporter1.collidingWith.tag == "Player" && player.gTrig.isGrounded && !player.stopped) {
			teleport(teleporter2.transform.position, teleporter2Direction);
		}
		if (teleporter2.isColliding && player.shiftDirection == teleporter2Direction && teleporter2.collidingWith.tag == "Player" && player.gTrig.isGrounded && !player.stopped) {
			teleport(teleporter1.transform.position, teleporter1Direction);
		}
		
		
		
	}
	
}
}
/// <summary>
/// Maps shiftDirection to gravity and rotation as Pusher does, with 1 South, 2 East, 3 North and 4
/// West. It then places the player at the target with z forced to 0 and resets the camera.
/// </summary>
void teleport (Vector3 position, int shiftDirection) {
	switch(shiftDirection) {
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
	player.transform.position = new Vector3(position.x, position.y, 0);
	player.shiftDirection = shiftDirection;
Cam cam = (Cam)FindObjectOfType(typeof(Cam));
cam.resetPos();
}
}
