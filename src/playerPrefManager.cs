using UnityEngine;
using System.Collections;

/// <summary>
/// Singleton holder for the editor-editable pref arrays; the getter finds one in the scene or
/// creates a GameObject to hold it.
/// </summary>
public class playerPrefManager : MonoBehaviour {
	static playerPrefManager  s_Instance = null;
	public static playerPrefManager instance {
		get {
			// Cached instance is searched for only when empty, so the first access after a scene
			// change may pay for a scene scan.
			if (s_Instance == null) {
				s_Instance = FindObjectOfType(typeof (playerPrefManager)) as playerPrefManager;
			}
			
			if (s_Instance == null)
			{
				GameObject go = new GameObject("AManager");
				s_Instance = go.AddComponent(typeof (playerPrefManager)) as playerPrefManager;
				Debug.Log("Could not locate an AManager object. AManager was Generated Automaticly.");
			}
			return s_Instance;
		}
	}
	
	/// <summary>
	/// Clears the static so no later access during shutdown gets back an instance that is being
	/// destroyed.
	/// </summary>
	void OnApplicationQuit() {
		s_Instance = null;
	}
	
	public prefArray[] prefList;		//arrays of editor-accessable `prefs`
	public bool autoRefreshArrays;

	
	void ResetArrays() {						//grab the saved prefs-values
																
		int j = 0;
		foreach (prefArray ar in prefList) {		//for each array, check each pref
			int p = 0;
			// Key is pref name, underscore, array name, e.g. pref "jump" in array "keys" is stored
			// as "jump_keys".
			foreach (pref pr in ar.prefs ) {		//for this array the key is `name`_`category`, and type is determined by the category
				// Saved values win over editor values; the editor value is only a default written
				// on first run.
				if (PlayerPrefs.HasKey(pr.name + "_" + ar.name)) {		//if the key already exists, load it
					switch(ar.valueType) {
						case prefArray.valueTypes.integer:
							// Writes through prefList[j].prefs[p] rather than pr, so the index
							// counters j and p must advance in step with both foreach loops.
							prefList[j].prefs[p].Int = PlayerPrefs.GetInt(pr.name + "_" + ar.name);
							break;
						case prefArray.valueTypes.floatingPoint:
							prefList[j].prefs[p].Float = PlayerPrefs.GetFloat(pr.name + "_" + ar.name);
							break;
						case prefArray.valueTypes.textString:
							prefList[j].prefs[p]._String = PlayerPrefs.GetString(pr.name + "_" + ar.name);
							break;
					}
				}
				else {		//hey the key doesn't exist yet, so we just save what is in the editor to PlayerPrefs
					switch(ar.valueType) {
						case prefArray.valueTypes.integer:
							PlayerPrefs.SetInt(pr.name + "_" + ar.name, prefList[j].prefs[p].Int);
							break;
						case prefArray.valueTypes.floatingPoint:
							PlayerPrefs.SetFloat(pr.name + "_" + ar.name, prefList[j].prefs[p].Float);
							break;
						case prefArray.valueTypes.textString:
							PlayerPrefs.SetString(pr.name + "_" + ar.name, prefList[j].prefs[p]._String);
							break;
					}
				}
				p ++;
			}
			j ++;
		}											//end of saved pref grabbing
		
	}
	
	public void UpdateArrays() {
		foreach (prefArray ar in prefList) {
			foreach (pref pr in ar.prefs) {
				switch(ar.valueType) {
					case prefArray.valueTypes.integer:
						pr.Int = PlayerPrefs.GetInt(pr.name + "_" + ar.name);
						break;
					case prefArray.valueTypes.floatingPoint:
						pr.Float = PlayerPrefs.GetFloat(pr.name + "_" + ar.name);
						break;
					case prefArray.valueTypes.textString:
						pr._String = PlayerPrefs.GetString(pr.name + "_" + ar.name);
						break;
				}
			}
		}
	}
	
	void Start() {							//call ResetArrays at start, plus call UpdateArrays too
		
		ResetArrays();
		UpdateArrays();
		if (autoRefreshArrays) {
			StartCoroutine("refreshArrayLoop");
		}
	}
	
	/// <summary>
	/// Runs UpdateArrays once after five seconds; it does not repeat.
	/// </summary>
	IEnumerator refreshArrayLoop() {
		yield return new WaitForSeconds(5f);
		UpdateArrays();
	}

}
