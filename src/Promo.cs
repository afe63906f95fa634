/*
 * Shows one texture scaled to fit the screen, loads scene 0 on a left click, and opens a web page
 * when the application quits.
 */
using UnityEngine;

public class Promo : MonoBehaviour {
	
	public Texture texture;
	
	void OnGUI() {
		GUI.DrawTexture(new Rect(0,0, Screen.width, Screen.height), texture, ScaleMode.ScaleToFit);
	}
	
	void Update() {
		if (Input.GetMouseButtonDown(0)) {
			Application.LoadLevel(0);
		}
	}
	
	void OnApplicationQuit() {
		Application.OpenURL("http://www.gamemaker.example/");
	}
}
