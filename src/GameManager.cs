/*
 * Applies the saved graphics quality and keeps two saved progress counters in PlayerPrefs,
 * "demoUnlockedLevels" and "demoUnlockedTutorials", consistent with each other. Start sets the
 * quality level and raises the tutorial count from the level count. If a player exists, it then
 * records the current scene as progress and raises the level count from the tutorial count. Update
 * runs every frame to clamp both counters into range and, after a win, unlock the next scene. Both
 * methods read xmlWriter.instance, so that object must exist when this component starts.
 */
using UnityEngine;

/// <summary>
/// Holds per-stage data editable in the Inspector; only levels is read here, where Start sums it.
/// </summary>
[System.Serializable]
public class Stage{
	public string name;
	public int levels;
	public Vector2 levelRange;
}


public class GameManager : MonoBehaviour {
	
	/// <summary>
	/// Must be assigned with non-null elements, because Start reads levels from every entry.
	/// </summary>
	public Stage[] stages;
	public Stage tutorial;
	
	/// <summary>
	/// Set true in Start and cleared in Update when a won level has loadTutorial set.
	/// </summary>
	bool setUnlockedTuts;
	bool setQuality;
	
	DepthOfField DoF;
	BloomAndFlares bloom;
	Vignetting vignetting;
	
	/// <summary>
	/// Found once in Start and null in scenes without a PlayerController, which skips the
	/// scene-index bookkeeping in both Start and Update.
	/// </summary>
	PlayerController player;
	
	void Start () {
		player = (PlayerController)FindObjectOfType(typeof(PlayerController));
		
		int quality = xmlWriter.instance.getSetting("qualityLevel");
		// Settings 0 to 4 map in order from Fastest to Beautiful; any other value leaves the
		// current quality level unchanged.
		switch(quality){
			case 0:
				QualitySettings.currentLevel = QualityLevel.Fastest;
				break;
			case 1:
				QualitySettings.currentLevel = QualityLevel.Fast;
				break;
			case 2:
				QualitySettings.currentLevel = QualityLevel.Simple;
				break;
			case 3:
				QualitySettings.currentLevel = QualityLevel.Good;
				break;
			case 4:
				QualitySettings.currentLevel = QualityLevel.Beautiful;
				break;
		}
		
		setUnlockedTuts = true;
		int totalLevels = 0;
		for(int i = 0; i < stages.Length; i++) totalLevels += stages[i].levels;
		
		
		// The total is only logged and does not feed the unlock logic below.
		print(totalLevels.ToString());
		
		// Each block of ten unlocked levels guarantees one more tutorial: with 25 levels the >10
		// and >20 checks pass, so tutorials rise to 3. Each check only raises the stored value and
		// never lowers it.
		if(PlayerPrefs.GetInt("demoUnlockedLevels") > 10 && PlayerPrefs.GetInt("demoUnlockedTutorials") < 2) PlayerPrefs.SetInt("demoUnlockedTutorials", 2);
		if(PlayerPrefs.GetInt("demoUnlockedLevels") > 20 && PlayerPrefs.GetInt("demoUnlockedTutorials") < 3) PlayerPrefs.SetInt("demoUnlockedTutorials", 3);
		if(PlayerPrefs.GetInt("demoUnlockedLevels") > 30 && PlayerPrefs.GetInt("demoUnlockedTutorials") < 4) PlayerPrefs.SetInt("demoUnlockedTutorials", 4);
		if(PlayerPrefs.GetInt("demoUnlockedLevels") > 40 && PlayerPrefs.GetInt("demoUnlockedTutorials") < 5) PlayerPrefs.SetInt("demoUnlockedTutorials", 5);
		if(PlayerPrefs.GetInt("demoUnlockedLevels") > 50 && PlayerPrefs.GetInt("demoUnlockedTutorials") < 6) PlayerPrefs.SetInt("demoUnlockedTutorials", 6);
		if(PlayerPrefs.GetInt("demoUnlockedLevels") > 60 && PlayerPrefs.GetInt("demoUnlockedTutorials") < 7) PlayerPrefs.SetInt("demoUnlockedTutorials", 7);
		if(PlayerPrefs.GetInt("demoUnlockedLevels") > 70 && PlayerPrefs.GetInt("demoUnlockedTutorials") < 8) PlayerPrefs.SetInt("demoUnlockedTutorials", 8);
		if(PlayerPrefs.GetInt("demoUnlockedLevels") > 80 && PlayerPrefs.GetInt("demoUnlockedTutorials") < 9) PlayerPrefs.SetInt("demoUnlockedTutorials", 9);
		
		if(player){
			worldManager wm = (worldManager)FindObjectOfType(typeof(worldManager));
			
			if(!wm.levelIsTutorial){
				// Normal levels store the scene build index itself as the highest unlocked level,
				// and only when it is higher than the stored one.
				if(PlayerPrefs.GetInt("demoUnlockedLevels") < Application.loadedLevel){
					PlayerPrefs.SetInt("demoUnlockedLevels", Application.loadedLevel);
				}
			}
			else{
				// Tutorial scenes store their build index minus 90, so scene index 93 stores 3.
				if(PlayerPrefs.GetInt("demoUnlockedTutorials") < Application.loadedLevel - 90){
					PlayerPrefs.SetInt("demoUnlockedTutorials", Application.loadedLevel - 90);
				}
			}
		}
		
		// This is the reverse mapping: tutorial n (2 to 9) guarantees level 10(n-1)+1, so 4
		// tutorials lift any level count below 31 to 31. Running it after the scene bookkeeping
		// lets a tutorial recorded just above open its levels in the same Start.
		if(PlayerPrefs.GetInt("demoUnlockedTutorials") >= 2 && PlayerPrefs.GetInt("demoUnlockedLevels") < 11) PlayerPrefs.SetInt("demoUnlockedLevels", 11);
		if(PlayerPrefs.GetInt("demoUnlockedTutorials") >= 3 && PlayerPrefs.GetInt("demoUnlockedLevels") < 21) PlayerPrefs.SetInt("demoUnlockedLevels", 21);
		if(PlayerPrefs.GetInt("demoUnlockedTutorials") >= 4 && PlayerPrefs.GetInt("demoUnlockedLevels") < 31) PlayerPrefs.SetInt("demoUnlockedLevels", 31);
		if(PlayerPrefs.GetInt("demoUnlockedTutorials") >= 5 && PlayerPrefs.GetInt("demoUnlockedLevels") < 41) PlayerPrefs.SetInt("demoUnlockedLevels", 41);
		if(PlayerPrefs.GetInt("demoUnlockedTutorials") >= 6 && PlayerPrefs.GetInt("demoUnlockedLevels") < 51) PlayerPrefs.SetInt("demoUnlockedLevels", 51);
		if(PlayerPrefs.GetInt("demoUnlockedTutorials") >= 7 && PlayerPrefs.GetInt("demoUnlockedLevels") < 61) PlayerPrefs.SetInt("demoUnlockedLevels", 61);
		if(PlayerPrefs.GetInt("demoUnlockedTutorials") >= 8 && PlayerPrefs.GetInt("demoUnlockedLevels") < 71) PlayerPrefs.SetInt("demoUnlockedLevels", 71);
		if(PlayerPrefs.GetInt("demoUnlockedTutorials") >= 9 && PlayerPrefs.GetInt("demoUnlockedLevels") < 81) PlayerPrefs.SetInt("demoUnlockedLevels", 81);
		
		//if endgame is unlocked, then level 81+ will be availible
		if(PlayerPrefs.HasKey("unlockEndgame") && PlayerPrefs.GetInt("unlockEndgame") == 1 && xmlWriter.instance.getAllPieces() >= 8){
			// Without at least 8 pieces, Update would push the level count back down to 80 anyway.
			if(PlayerPrefs.GetInt("demoUnlockedLevels") < 81) PlayerPrefs.SetInt("demoUnlockedLevels", 81);
			
			if(PlayerPrefs.GetInt("demoUnlockedTutorials") < 9) PlayerPrefs.SetInt("demoUnlockedTutorials", 9);
		}
	}
	
	
	// Update is called once per frame
	void Update () {
		// Runs every frame, so missing, zero or negative counters are repaired before they are
		// used; a fresh install gets 1 for both.
		if(!PlayerPrefs.HasKey("demoUnlockedLevels") || PlayerPrefs.GetInt("demoUnlockedLevels") < 1){
			PlayerPrefs.SetInt("demoUnlockedLevels" , 1);
		}
		
		if(!PlayerPrefs.HasKey("demoUnlockedTutorials") || PlayerPrefs.GetInt("demoUnlockedTutorials") < 1){
			PlayerPrefs.SetInt("demoUnlockedTutorials" , 1);
		}
		
		// Levels above 80 need 8 pieces, and 90 is the hard ceiling. With 7 pieces a stored 85
		// drops to 80; with 8 pieces a stored 95 drops to 90.
		if(xmlWriter.instance.getAllPieces() < 8 && PlayerPrefs.GetInt("demoUnlockedLevels") > 80){
			PlayerPrefs.SetInt("demoUnlockedLevels" , 80);
		}
		
		if(PlayerPrefs.GetInt("demoUnlockedLevels") > 90){
			PlayerPrefs.SetInt("demoUnlockedLevels" , 90);
		}
		
		if(player && player.doing.won){
			worldManager wm = (worldManager)FindObjectOfType(typeof(worldManager));
			
			if(wm){
				if(wm.loadTutorial && setUnlockedTuts){
					setUnlockedTuts = false;
				}
				
				
				// Winning in scene 12 raises the counter to 13, but tutorial scenes and scenes
				// with loadTutorial set are excluded. The less-than check makes this per-frame
				// write happen only once.
				if(!wm.loadTutorial && !wm.levelIsTutorial && PlayerPrefs.GetInt("demoUnlockedLevels") < Application.loadedLevel+1){
					PlayerPrefs.SetInt("demoUnlockedLevels",Application.loadedLevel+1);
				}
			}
		}
	}
}
