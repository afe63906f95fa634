/*
 * Fades a platform in and out forever, with fadeValue moving between 0 and 1 by Time.deltaTime per
 * second. When fadeValue reaches either end, the pause coroutine waits pauseTime and then starts
 * the opposite fade. Each frame fadeValue sets the material alpha and the pitch and volume of a
 * looping sound. It is compared with dividePoint to decide whether the platform is solid, sitting
 * at its local origin with its climb nodes and bolts on, or a trigger pushed 10 units back on z
 * with them off.
 */
using UnityEngine;
using System.Collections;

public class Fader : isCollidingTrigger{
public ParticleRenderer bolt1;
public ParticleRenderer bolt2;
public Material mat ;
public bool altTiming ;
public bool autoSelectMat = true ;
public climbTrigger[] attatchedNodes ;
public float pauseTime ;
public float fadeValue ;
public float dividePoint ;
public bool fadeIn ;
public bool fadeOut ;
bool  nodesActive ;
public AudioClip clip ;
AudioSource source ;

/// <summary>
/// Sets exactly one of the two flags after the wait. Update clears the finished flag before this
/// resumes, so fadeValue holds steady during the pause.
/// </summary>
IEnumerator  pause ( bool  In  ){

yield return new WaitForSeconds(pauseTime);
if ( In  ){
fadeIn = true;
fadeOut = false;


}
if (! In  ){
fadeIn = false;
fadeOut = true;

}
}

void  Awake (){

// With altTiming off the platform starts opaque and fading out; with it on it starts transparent
// and fading in, so two faders with opposite settings alternate.
if (! altTiming  ){
fadeValue = 1f ;
fadeOut = true ;
}
else if ( altTiming  ){
fadeValue = 0f ;
fadeIn = true ;
}
if (autoSelectMat) {
	MeshRenderer rend = (MeshRenderer)GetComponent(typeof(MeshRenderer)) ;
	mat = rend.material;
}
gameObject.AddComponent<AudioSource>();
source = GetComponent<AudioSource>();
source.playOnAwake = false;
source.loop = true;
source.maxDistance = 5f ;
source.rolloffMode = AudioRolloffMode.Linear;
source.clip = clip ;


// Overwrites any inspector value, so every pause lasts 5 seconds.
pauseTime = 5f;
climbTrigger bottomLeftNode = null;
climbTrigger bottomRightNode = null;
climbTrigger topLeftNode = null;
climbTrigger topRightNode = null;
// Each of the four named siblings under the parent is optional; a missing one is skipped.
if (transform.parent.FindChild("BottomLeftCT")) {
	bottomLeftNode = transform.parent.FindChild("BottomLeftCT").GetComponent<climbTrigger>();
}
if (transform.parent.FindChild("BottomRightCT")) {
	bottomRightNode = transform.parent.FindChild("BottomRightCT").GetComponent<climbTrigger>();
}
if (transform.parent.FindChild("TopLeftCT")) {
	topLeftNode = transform.parent.FindChild("TopLeftCT").GetComponent<climbTrigger>();
}
if (transform.parent.FindChild("TopRightCT")) {
	topRightNode = transform.parent.FindChild("TopRightCT").GetComponent<climbTrigger>();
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


BoxCollider col;
col = gameObject.GetComponent<BoxCollider>();
col.size = new Vector3(0.138f,0.138f,0.138f);

}
/// <summary>
/// While a Player-tagged object still overlaps the trigger, this re-runs itself every 0.1 s, and it
/// makes the collider solid only once that overlap ends.
/// </summary>
void retryColliderizing (){
if (collider.isTrigger) {
	if (isColliding) {
		if (collidingWith.tag == "Player") {
			Invoke("retryColliderizing", 0.1f);
		}
		else {
			collider.isTrigger = false;
		}
	}
	else {
		collider.isTrigger = false;
	}
}

}
void  Update (){

mat.color = new Color (mat.color.r , mat.color.g , mat.color.b, fadeValue);
// Sound starts only after 2 seconds of level time and then loops.
if (!source.isPlaying) {
	if (Time.timeSinceLevelLoad > 2f) {
		source.Play();
	}
}

// At fadeValue 0.5, for example, pitch is 0.5 and volume is 0.25.
source.pitch = fadeValue;
source.volume = fadeValue * 0.5f;
if (dividePoint > 1f || dividePoint < 0f) {
print ("Divide point out of bounds");
}
if ( fadeIn  ){


// No clamp here, so fadeValue can pass 1 by up to one frame's deltaTime, for example 0.99 + 0.02 =
// 1.01.
if (fadeValue < 1f){
fadeValue += Time.deltaTime ;
}

if ( fadeValue >= 1f){
StartCoroutine("pause", false);
fadeIn = false ;
}
}

if ( fadeOut  ){

if (fadeValue > 0f){
fadeValue -= Time.deltaTime ;
}


if ( fadeValue <= 0f){
StartCoroutine("pause", true);
fadeOut = false;
}
}


// Both comparisons are strict, so when fadeValue equals dividePoint neither branch runs and the
// previous state remains.
if (fadeValue > dividePoint) {
transform.localPosition = new Vector3(0f,0f,0f);
if (collider.isTrigger) {
	if (isColliding) {
		if (collidingWith.tag == "Player") {
			retryColliderizing();
		}
		else {
			collider.isTrigger = false;
		}
	}
	else {
		collider.isTrigger = false;
	}
}
// nodesActive makes the climb-node loop run only on the frame the state changes, not every frame.
if (!nodesActive) {
	foreach (climbTrigger node in attatchedNodes) {
		if (node) {
			node.canUse = true;
		}
	}
	nodesActive = true;
}

// Requires a hideUntilShown on this object; the bolts come back only while it is not hidden.
hideUntilShown hide = GetComponent<hideUntilShown>();
if (!hide.hidden) {
	bolt1.enabled = true;
	bolt2.enabled = true;
}}

if (fadeValue < dividePoint) {
transform.localPosition = new Vector3(0f,0f,-10f);
collider.isTrigger = true;
if (nodesActive) {

	foreach (climbTrigger node in attatchedNodes) {
		if (node) {
			node.canUse = false;
		}
	}
	nodesActive = false;
}
bolt1.enabled = false;
bolt2.enabled = false;
}

}
}
