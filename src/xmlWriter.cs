/*
 * Reads and writes saves.xml in Application.dataPath as an XmlDocument, reached through a
 * singleton that is found or created on demand. Values live under saves/points, saves/times and
 * saves/coins as one levelN node per scene, plus named nodes under saves/savedSettings and
 * saves/pieces, all stored as integer text. Getters parse a node with Convert.ToInt32; each setter
 * edits one node and saves the whole file at once.
 */
using UnityEngine;
using System.Xml;

public class xmlWriter : MonoBehaviour {
	
    static xmlWriter  s_Instance = null;
    /// <summary>
    /// Uses any xmlWriter already in the scene, otherwise creates a GameObject carrying one. The
    /// reference is cleared on quit, so a later lookup searches again.
    /// </summary>
    public static xmlWriter instance {
        get {
            if (s_Instance == null) {
                s_Instance = FindObjectOfType(typeof (xmlWriter)) as xmlWriter;
            }
 
            if (s_Instance == null)
            {
                GameObject go = new GameObject("xmlWriter");
                s_Instance = go.AddComponent(typeof (xmlWriter)) as xmlWriter;
                Debug.Log("Could not locate an xmlWriter object. xmlWriter was Generated Automaticly.");
            }
            return s_Instance;
        }
    }
 
    void OnApplicationQuit()
    {
		
        s_Instance = null;
    }
	
	XmlDocument saves;

	// Use this for initialization
	void Start () {
		saves = new XmlDocument();
		// A null XmlResolver stops the loader from resolving external resources, such as DTDs,
		// that the file references.
		saves.XmlResolver = null;
		saves.Load(Application.dataPath + "/saves.xml");
	}
	
	/// <summary>
	/// Repeats the Start load; every accessor calls it while saves is still null, for example when
	/// it is used before Start has run.
	/// </summary>
	void updateXML() {
		saves = new XmlDocument();
		saves.XmlResolver = null;
		saves.Load(Application.dataPath + "/saves.xml");
		
	}
	
	public void clearAll() {
		// Resets levels 1 to 90 and all eight pieces; because every setter saves, this writes the
		// file 278 times.
		for (int i = 1; i <= 90; i ++) {
			SetBestTime(i, 0);
			SetBestCoins(i, 0);
			SetHighScore(i, 0);
		}
		setPiece("field", false);
		setPiece("mountains", false);
		setPiece("desert", false);
		setPiece("savanna", false);
		setPiece("jungle", false);
		setPiece("aquatic", false);
		setPiece("arctic", false);
		setPiece("subterrane", false);
	}
	
	public int GetHighScore(int level) {
		if (saves == null) {
			updateXML();
		}
		// SelectSingleNode returns null for a missing node, so an absent level throws here, as
		// does non-numeric text in Convert.ToInt32.
		return System.Convert.ToInt32(saves.SelectSingleNode("saves/points/level" + level.ToString()).InnerText);
	}
	
	public int GetBestTime(int level) {
		if (saves == null) {
			updateXML();
		}
		return System.Convert.ToInt32(saves.SelectSingleNode("saves/times/level" + level.ToString()).InnerText);
	}
	
	public int GetAllCoins() {
		if (saves == null) {
			updateXML();
		}
		int coins = 0;
		// Sums the coin node of each level from 1 to 90.
		for (int i = 1; i <= 90; i ++) {
			coins += System.Convert.ToInt32(saves.SelectSingleNode("saves/coins/level" + i.ToString()).InnerText);
		}
		return coins;	
	}
	
	public int GetBestCoins(int level) {
		if (saves == null) {
			updateXML();
		}
		return System.Convert.ToInt32(saves.SelectSingleNode("saves/coins/level" + level.ToString()).InnerText);
	}
	
	public int getSetting(string setting) {
		if (saves == null) {
			updateXML();
		}
		return System.Convert.ToInt32(saves.SelectSingleNode("saves/savedSettings/" + setting).InnerText);
	}
	
	public int getPiece(string piece) {
		if (saves == null) {
			updateXML();
		}
		return System.Convert.ToInt32(saves.SelectSingleNode("saves/pieces/" + piece).InnerText);
	}
	
	public int getAllPieces() {
		if (saves == null) {
			updateXML();
		}
		// setPiece writes only 1 or 0, so the sum counts pieces set true, from 0 to 8.
		int fieldPiece = System.Convert.ToInt32(saves.SelectSingleNode("saves/pieces/field").InnerText);
		int mountainsPiece = System.Convert.ToInt32(saves.SelectSingleNode("saves/pieces/mountains").InnerText);
		int desertPiece = System.Convert.ToInt32(saves.SelectSingleNode("saves/pieces/desert").InnerText);
		int savannaPiece = System.Convert.ToInt32(saves.SelectSingleNode("saves/pieces/savanna").InnerText);
		int junglePiece = System.Convert.ToInt32(saves.SelectSingleNode("saves/pieces/jungle").InnerText);
		int aquaticPiece = System.Convert.ToInt32(saves.SelectSingleNode("saves/pieces/aquatic").InnerText);
		int arcticPiece = System.Convert.ToInt32(saves.SelectSingleNode("saves/pieces/arctic").InnerText);
		int subterranePiece = System.Convert.ToInt32(saves.SelectSingleNode("saves/pieces/subterrane").InnerText);	
		return fieldPiece + mountainsPiece + desertPiece + savannaPiece + junglePiece + aquaticPiece + arcticPiece + subterranePiece;
	}
	
	
	
	public void SetBestTime(int level, int amount) {
		if (saves == null) {
			updateXML();
		}
		saves.SelectSingleNode("saves/times/level" + level.ToString()).InnerText = amount.ToString();
		// Each set saves the whole document at once, so every change reaches disk in its own call.
		saves.Save(Application.dataPath + "/saves.xml");
	}
	
	public void SetBestCoins(int level, int amount) {
		if (saves == null) {
			updateXML();
		}
		saves.SelectSingleNode("saves/coins/level" + level.ToString()).InnerText = amount.ToString();
		saves.Save(Application.dataPath + "/saves.xml");
	}

	public void SetHighScore(int level, int amount) {
		if (saves == null) {
			updateXML();
		}
		saves.SelectSingleNode("saves/points/level" + level.ToString()).InnerText = amount.ToString();
		saves.Save(Application.dataPath + "/saves.xml");
	}
	
	public void SetSetting(string setting, int amount) {
		if (saves == null) {
			updateXML();
		}
		saves.SelectSingleNode("saves/savedSettings/" + setting).InnerText = amount.ToString();
		saves.Save(Application.dataPath + "/saves.xml");
	}
	
	public void setPiece(string piece, bool value) {
		if (saves == null) {
			updateXML();
		}
		// Booleans are stored as the text 1 or 0.
		if (value) {
			saves.SelectSingleNode("saves/pieces/" + piece).InnerText = "1";
		} else {
			saves.SelectSingleNode("saves/pieces/" + piece).InnerText = "0";
		}
		saves.Save(Application.dataPath + "/saves.xml");
	}
}
