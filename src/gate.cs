using UnityEngine;

/// <summary>
/// The level's exit: ends the level when the player enters once a coin is taken and every negater
/// is off.
/// </summary>
public class gate : MonoBehaviour {
	public bool endLevel;
	public bool finalGate;
	public bool normalGate;
	public bool computerGate;
	
	worldManager manager;
	
	void Start () {
		manager = (worldManager)FindObjectOfType(typeof(worldManager));
	}
	
	void OnTriggerEnter (Collider other) {
		// Live switches are tagged "negater" by Negater.
		if (other.tag == "Player" && manager.levelWinable && GameObject.FindWithTag("negater") == null) {
			endLevel = true;
		}
	}
	
	void OnTriggerStay (Collider other) {
		OnTriggerEnter(other);
	}
}
