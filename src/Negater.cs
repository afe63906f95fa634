/*
 * Makes a collectible switch that turns off when a grounded, moving player stands in its trigger.
 * If collectGravDirection is set, the player's gravity direction must match it. turnOff hands this
 * component to the animationManager's deactivateNegater coroutine and marks this negater and every
 * linked node as switched off. Update then retags the parent each frame. offAnimations plays the
 * cord's "break" animation and then destroys the light and spin objects of this negater and its
 * nodes.
 */
using UnityEngine;
using System.Collections;

public class Negater : isCollidingTrigger {

public bool switchedOff ;
public int collectGravDirection ;
public Negater[] nodes ;
public bool isNode ;
public Animation cord;
public Animation lights;
public Animation[] spins;
public isCollidingTrigger trig;

void Start(){
// Works from the grandparent so every mesh in the whole assembly gets a hideUntilShown; the
// skinned pass skips objects that already have one.
MeshRenderer[] allRends = transform.parent.parent.gameObject.GetComponentsInChildren<MeshRenderer>();
foreach (MeshRenderer rend in allRends) {
	rend.gameObject.AddComponent<hideUntilShown>();
}
SkinnedMeshRenderer[] allSkinnedRends = transform.parent.parent.gameObject.GetComponentsInChildren<SkinnedMeshRenderer>();
foreach (SkinnedMeshRenderer rend in allSkinnedRends) {
	if (!rend.GetComponent<hideUntilShown>()) {
		rend.gameObject.AddComponent<hideUntilShown>();
	}
}
}

void Awake(){
switchedOff = false ;
climbTrigger bottomLeftNode = null;
climbTrigger bottomRightNode = null;
climbTrigger topLeftNode = null;
climbTrigger topRightNode = null;
// The climb-node objects are looked for three levels up, and each missing one is skipped.
if (transform.parent.parent.parent.FindChild("BottomLeftCT")) {
	bottomLeftNode = transform.parent.parent.parent.FindChild("BottomLeftCT").GetComponent<climbTrigger>();
}
if (transform.parent.parent.parent.FindChild("BottomRightCT")) {
	bottomRightNode = transform.parent.parent.parent.FindChild("BottomRightCT").GetComponent<climbTrigger>();
}
if (transform.parent.parent.parent.FindChild("TopLeftCT")) {
	topLeftNode = transform.parent.parent.parent.FindChild("TopLeftCT").GetComponent<climbTrigger>();
}
if (transform.parent.parent.parent.FindChild("TopRightCT")) {
	topRightNode = transform.parent.parent.parent.FindChild("TopRightCT").GetComponent<climbTrigger>();
}
if (bottomLeftNode) {
	bottomLeftNode.node1.transform.localPosition = new Vector3(0.3f,0.7f,0f);
	bottomLeftNode.node2.transform.localPosition = new Vector3(0.7f,0.3f,0f);
}
if (bottomRightNode) {
	bottomRightNode.node1.transform.localPosition = new Vector3(0.3f,0.7f,0f);
	bottomRightNode.node2.transform.localPosition = new Vector3(0.7f,0.3f,0f);
}
if (topLeftNode) {
	topLeftNode.node1.transform.localPosition = new Vector3(0.3f,0.7f,0f);
	topLeftNode.node2.transform.localPosition = new Vector3(0.7f,0.3f,0f);
}
if (topRightNode) {
	topRightNode.node1.transform.localPosition = new Vector3(0.3f,0.7f,0f);
	topRightNode.node2.transform.localPosition = new Vector3(0.7f,0.3f,0f);
}
}
/// <summary>
/// The linked nodes are switched off only through this call; they are not checked themselves.
/// </summary>
void turnOff () {
animationManager aManager = (animationManager)FindObjectOfType(typeof(animationManager));
aManager.StartCoroutine("deactivateNegater", GetComponent<Negater>());
switchedOff = true;
foreach (Negater node in nodes) {
	node.switchedOff = true ;
}
}

public IEnumerator offAnimations () {
cord.Play("break");
// Waits 0.8 s after the cord starts breaking before removing the lights and spinners.
yield return new WaitForSeconds(0.8f);
Destroy(lights.gameObject);
foreach (Animation anim in spins) {
	Destroy(anim.gameObject);
}
foreach (Negater neg in nodes) {
	// Each linked node must have lights and spins assigned.
	Destroy(neg.lights.gameObject);
	foreach (Animation anim in neg.spins) {
		Destroy(anim.gameObject);
	}
}
}

void Update () {
PlayerController player = (PlayerController)FindObjectOfType(typeof(PlayerController));

// The parent tag follows switchedOff every frame; nothing here sets switchedOff back to true after
// Awake.
if (switchedOff) {
	transform.parent.tag = "Untagged";
}
else {
	transform.parent.tag = "negater";
}


// Node negaters never call turnOff themselves.
if (!isNode && !switchedOff) {
	// A collectGravDirection of 0 accepts any gravity direction.
	if (collectGravDirection == 0) {
		if (!player.stopped && player.gTrig.isGrounded && trig.isColliding && trig.collidingWith.tag == "Player") {
			turnOff ();
		}
	}
	else {
		if (!player.stopped && player.gTrig.isGrounded && player.shiftDirection == collectGravDirection && trig.isColliding && trig.collidingWith.tag == "Player") {
			turnOff ();
		}
	}
}

}
}
