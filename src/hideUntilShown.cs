using UnityEngine;

/// <summary>
/// hidden stays true until the object's renderer is first visible.
/// </summary>
public class hideUntilShown : MonoBehaviour {
	public bool hidden = true;
	
	void Update () {
		if (hidden && renderer && renderer.isVisible) {
			hidden = false;
		}
	}
}
