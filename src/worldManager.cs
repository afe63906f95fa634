/*
 * Runs per-level bookkeeping. Start finds the player, gate, camera, HUD, killers and climb
 * triggers, adds hideUntilShown to most renderers and sets fog for some scenes. Each fixed step it
 * moves and dims the background for the death screen and menu, counts collected coins and clears
 * listed lights and objects on the death screen. It also counts killers touching the player and
 * starts a climb on the animation manager when Climb is pressed at a matching node.
 */
using UnityEngine;
using System.Collections;

public class worldManager : MonoBehaviour {
	
	public enum stages {sunnyDay, winter, space}
	public stages stage;
	
	public Texture splashScreen;
	public string stageName;
	
	public GameObject[] deleteAfterWinOrDeath;
	public Light[] lightsToTurnOff;
	
	private GameObject background;
	private renderQueuer[] backgroundQueuers;
	private MeshRenderer[] backgroundMeshes;
	private bool setBackgroundPos;
	private bool backgroundColorBright;
	
	public int levelNumber = 1;
	public bool loadTutorial;
	public bool tutorialLevel;
	public bool levelIsTutorial;
	public int nextLevelIndex;
	public bool nearKiller;
	public ParticleEmitter oneShotParticleSpawner;
	
	
	public PlayerController player;
	public Transform CParent;
	public gate Gate;
	private Cam cam;
	private animationManager aManager;
	public climbTrigger[] climbTriggers;
	private Killer[] killers;
	public int totalCoins;
	public int collectedCoins;
	public bool turnAroundOnClimb;
	
	private HUD hud;
	
	public bool levelWinable;
	public int closeKillerCount;

	// Use this for initialization
	void Start () {
		
		
		player = (PlayerController)FindObjectOfType(typeof(PlayerController));
		climbTriggers = (climbTrigger[])FindObjectsOfType(typeof(climbTrigger));
		
		Gate = (gate)FindObjectOfType(typeof(gate));
		
		// Coins are the children of CParent; keeping the starting count lets later child counts
		// give the number collected.
		totalCoins = CParent.GetChildCount();
		
		killers = (Killer[])FindObjectsOfType(typeof(Killer));
		
		cam = (Cam)FindObjectOfType(typeof(Cam));
		aManager = (animationManager)FindObjectOfType(typeof(animationManager));
		hud = (HUD)FindObjectOfType(typeof(HUD));
		
		background = GameObject.Find("env_bgs");
		
		
		if (background) {
			backgroundQueuers = background.transform.GetComponentsInChildren<renderQueuer>();
			backgroundMeshes = background.transform.GetComponentsInChildren<MeshRenderer>();	
		}
		backgroundColorBright = false;
		
		
		
		Time.timeScale = 1;
		setBackgroundPos = false;
		if (levelIsTutorial) {
			// Tutorial scenes follow scene 90, so scene 93 stores 3.
			PlayerPrefs.SetInt("demoUnlockedTutorials", Application.loadedLevel - 90);
		}
		StartCoroutine("startTeleporterAnims");
		
		// Every skinned mesh gets one hideUntilShown; the GetComponent check stops a second one
		// being added.
		SkinnedMeshRenderer[] skinnedRends = (SkinnedMeshRenderer[])FindObjectsOfType(typeof(SkinnedMeshRenderer));
		foreach (SkinnedMeshRenderer skinnedRend in skinnedRends) {
			if (skinnedRend) {
				if (!skinnedRend.gameObject.GetComponent<hideUntilShown>()) {
					skinnedRend.gameObject.AddComponent<hideUntilShown>();
				}
			}
			if (skinnedRend.transform.parent) {
				if (skinnedRend.transform.parent.tag == "alpha") {
					if (!skinnedRend.gameObject.GetComponent<hideUntilShown>()) {
						skinnedRend.gameObject.AddComponent<hideUntilShown>();
					}
				}
				
			}
			
		}
		
		// Meshes tagged plat are skipped, but a mesh whose parent is tagged alpha still gets
		// hideUntilShown even if tagged plat.
		MeshRenderer[] rends = (MeshRenderer[])FindObjectsOfType(typeof(MeshRenderer));
		foreach (MeshRenderer rend in rends) {
			if (rend) {
				if (rend.gameObject.tag != "plat") {
					if (!rend.gameObject.GetComponent<hideUntilShown>()) {
						rend.gameObject.AddComponent<hideUntilShown>();
					}
				}
			}
			if (rend.transform.parent) {
				if (rend.transform.parent.tag == "alpha") {
					if (!rend.gameObject.GetComponent<hideUntilShown>()) {
						rend.gameObject.AddComponent<hideUntilShown>();
					}
				}

			}
			
		}
		
		// Scenes 81 to 90 get dark fog.
		if (Application.loadedLevel >= 81 && Application.loadedLevel <= 90) {
			
			RenderSettings.fog = true;
			RenderSettings.fogColor = new Color(0.145f,0.165f,0.2f);
			RenderSettings.fogDensity = 0.016f;
		}
		
	}
	
	public IEnumerator startTeleporterAnims() {
		// Runs 0.18 seconds after Start, then plays the idle clip on every Animation whose object
		// is named Teleporter.
		yield return new WaitForSeconds(0.18f);
		Animation[] teleporters = (Animation[])FindObjectsOfType(typeof(Animation));
		
		foreach (Animation anim in teleporters) {
			if (anim.gameObject.name == "Teleporter") {
				anim.Play("idle");
			}
		}
	}
	
	void FixedUpdate() {
		
		if (background) {
			if (cam.screenIsDeath) {
				// The death-screen move runs once per scene: tutorials use a local offset, while
				// scenes past 80 and all other levels use fixed world positions. Every background
				// renderQueuer is then pinned to priority -1.
				if (!setBackgroundPos) {
					if (levelIsTutorial) {
						background.transform.localPosition = new Vector3(0,0,-20);
					} else if (Application.loadedLevel > 80) {
						background.transform.position = new Vector3(95, -35, -30);
					} else {
						background.transform.position = new Vector3(0,0,-50);
					}
					background.transform.eulerAngles = new Vector3(0,180,0);
					foreach (renderQueuer rq in backgroundQueuers) {
						if (rq != null) {
							rq.automaticallySetPriority = false;
							rq.renderPriority = -1;
						}
					}
					setBackgroundPos = true;
				}
			}
			// In scenes 81 to 90 the background is set to 0.2 grey on every step while the escape
			// menu is open, and back to 0.4 grey once, on the first step after it closes.
			if (Application.loadedLevel >= 81 && Application.loadedLevel <= 90) {
				if (hud.gameState == HUD.gameStates.escMenu ) {
					foreach (MeshRenderer mesh in backgroundMeshes) {
						mesh.material.color = new Color(0.2f,0.2f,0.2f,1);
					}
					backgroundColorBright = false;
				} else {
					if (!backgroundColorBright) {
						foreach (MeshRenderer mesh in backgroundMeshes) {
							mesh.material.color = new Color(0.4f,0.4f, 0.4f,1);
						}
					}
					backgroundColorBright = true;
				}
				
			}
			
			
		}
		
		// Clearing emit each step means a spawner switched on elsewhere emits only until the next
		// fixed step.
		if (oneShotParticleSpawner) {
			if (oneShotParticleSpawner.emit) {
				oneShotParticleSpawner.emit = false;
			}
		}
		
		// Each coin gone from CParent counts as collected: 5 children at start and 3 left gives 2.
		// levelWinable stays true once any coin is taken.
		collectedCoins = totalCoins - CParent.GetChildCount();
		
		if (collectedCoins > 0) {
			levelWinable = true ;
		}
		
		
		
		// Everything below needs the player; without one the step ends here.
		if (!player) {
			return;
		}
		
		if (cam.screenIsDeath) {
			foreach (Light light in lightsToTurnOff) {
				if (light) {
					Destroy(light.gameObject);
				}
				
			}
			foreach (GameObject obj in deleteAfterWinOrDeath) {
				Destroy(obj);
			}
		}
		
		// Rebuilt each step from killers whose trigger is touching an object tagged Player.
		closeKillerCount = 0;
		
		foreach (Killer k in killers) {
			if (k.trig.isColliding) {
				if (k.trig.collidingWith.tag == "Player") {
					closeKillerCount ++;
				}
			}
		}
		
		if (closeKillerCount > 0) {
			nearKiller = true;
		} else {
			nearKiller = false;
		}
		
		// A climb starts only when the player is grounded, not already climbing and not landing.
		// Node orientation and the player's current direction are compared by enum name. Entering
		// at node1 climbs to node2 facing the same way; entering at node2 climbs to node1 with
		// turnAroundOnClimb set.
		if (Input.GetButtonDown("Climb")) {
			if (player.gTrig.isGrounded && !player.doing.climbing && !aManager.landing) {
				
				foreach (climbTrigger trnode in climbTriggers) {
					if (trnode.canUse) {
						if (trnode.node1Colliding) {
							if (trnode.node1.orientation.ToString() == player.currentGD.ToString()) {
								turnAroundOnClimb = false;

								aManager.StartCoroutine("climb", trnode.node2);
							}
						}
						
						if (trnode.node2Colliding) {
							if (trnode.node2.orientation.ToString() == player.currentGD.ToString()) {
								turnAroundOnClimb = true;
								aManager.StartCoroutine("climb", trnode.node1);
							}
						}
					}
				}
			}
		}
	}
}
