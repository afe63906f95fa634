/*
 * Kills the player on contact with this hazard's trigger, holding the death back until the player
 * is not climbing.
 */
using UnityEngine;

public class Killer : MonoBehaviour {
PlayerController player ;
worldManager manager ;
animationManager aManager;
public isCollidingTrigger trig;
public Animation anim ;
public AudioClip sf_killer;
bool active;
SphereCollider col;
bool logDeath;
bool killed;

/// <summary>
/// Caches the scene's player, animation and world managers, and gives the child renderers
/// render-queue helpers with priority -1.
/// </summary>
void Start(){

player = (PlayerController)FindObjectOfType(typeof(PlayerController));
aManager = (animationManager)FindObjectOfType(typeof(animationManager));
manager = (worldManager)FindObjectOfType(typeof(worldManager));

GameObject rendAssist = transform.FindChild("Killer").gameObject;
rendAssist.AddComponent<skinnedRenderQueuer>();



MeshRenderer[] modelRends = GetComponentsInChildren<MeshRenderer>();
foreach (MeshRenderer modelRend in modelRends) {
	modelRend.gameObject.AddComponent<renderQueuer>();
	renderQueuer renderQ = modelRend.gameObject.GetComponent<renderQueuer>();
	renderQ.automaticallySetPriority = false;
	renderQ.renderPriority = -1;
}
active = true;
col = GetComponent<SphereCollider>();
}

void  Update (){

// The sphere is made larger while the player climbs, 0.03 against 0.012.
if (player.aManager.climbing) {
	col.radius = 0.03f;
}
else if (!player.aManager.climbing) {
	col.radius = 0.012f;
}

// logDeath stays set once a trigger callback raises it, and killed makes the death sequence run
// only once, on the first frame the player is not climbing.
if (logDeath && !killed && !aManager.climbing) {
	player.isDead = true ;
	aManager.killerDead = true ;
	if (!anim.isPlaying) {
		anim.Play("play", PlayMode.StopAll);
	}
	audio.PlayOneShot(sf_killer);
	killed = true;
}
}

void  OnTriggerEnter ( Collider other  ){

	if (other.tag == "Player" && active) {
		logDeath = true ;
	}

}
/// <summary>
/// Also reacts to a stay, so a player already inside the sphere is caught.
/// </summary>
void OnTriggerStay (Collider other) {
if (other.tag == "Player" && active) {
	logDeath = true ;
}
}

}
