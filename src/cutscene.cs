/*
 * Plays a movie texture full screen with the cursor hidden, records in PlayerPrefs that the
 * cutscene was played, and loads scene 91 after movieLenght seconds.
 */
using UnityEngine;
using System.Collections;

public class cutscene : MonoBehaviour {
	
	public MovieTexture movie;
	public float movieLenght;
	
	
	void Awake () {
		movie.Play();
		StartCoroutine("endCutscene");
		PlayerPrefs.SetFloat("playedCutscene", 1);
	}
	
	IEnumerator endCutscene() {
		yield return new WaitForSeconds(movieLenght);
		Application.LoadLevel(91);
	}
	
	void OnGUI() {
		GUI.DrawTexture (new Rect(0,1, Screen.width, Screen.height), movie, ScaleMode.ScaleToFit);
	}
	
	void Update() {
		
		Screen.showCursor = false;
	}
}
