using UnityEngine;

/// <summary>
/// Game state shown over the level; Cancel opens and closes the escape menu.
/// </summary>
public class HUD : MonoBehaviour {
	public enum gameStates {playing, escMenu}
	public gameStates gameState;
	
	void Update () {
		if (Input.GetButtonDown("Cancel")) {
			if (gameState == gameStates.escMenu) {
				gameState = gameStates.playing;
			} else {
				gameState = gameStates.escMenu;
			}
		}
	}
}
