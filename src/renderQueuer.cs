using UnityEngine;

/// <summary>
/// Puts renderPriority into the material's render queue each frame; while automatic, nearer objects
/// (lower z) draw later.
/// </summary>
public class renderQueuer : MonoBehaviour {
	public bool automaticallySetPriority = true;
	public int renderPriority;
	
	void Update () {
		if (automaticallySetPriority) {
			renderPriority = 3000 - Mathf.RoundToInt(transform.position.z);
		}
		renderer.material.renderQueue = renderPriority;
	}
}
