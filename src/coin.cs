using UnityEngine;

/// <summary>
/// A coin under worldManager.CParent; taking it removes it, which worldManager counts.
/// </summary>
public class coin : MonoBehaviour {
	void OnTriggerEnter (Collider other) {
		if (other.tag == "Player") {
			Destroy(gameObject);
		}
	}
}
