/*
 * Keeps a level's score. currentPoints starts at a value derived from the scene index, drains over
 * time while the player plays, and changes through AddPoints, which can also spawn floating text.
 * Once the gate reports endLevel, Update runs AddBonuses a single time. That call sums remaining
 * and directness points, applies the coin multiplier from worldManager and saves a new high score
 * through xmlWriter.
 */
using UnityEngine;

public class pointSystem : MonoBehaviour {
	
	
	public bool manualMultipliers;
	public int startingPoints = 10000;
	public int subtractionSpeed = 40;
	
	public int currentPoints;
	public int modifiedCurrentPoints;
	private float drain;
	
	public Color positiveColor = Color.blue;
	public Color negativeColor = Color.red;
	
	public int testNumber = 100;
	
	public GameObject textPrefab;
	public Transform startingPos;
	
	public int startingDirectnessPoints;
	public int directnessPoints;
	public int totalPoints;
	
	private PlayerController player;
	private bool bonusesGiven;
	private worldManager manager;

	// Use this for initialization
	void Start () {
		
		
		
		// Any inspector value is replaced here, so positive text is drawn black.
		positiveColor = Color.black;
		player = (PlayerController)FindObjectOfType(typeof(PlayerController));
		manager = (worldManager)FindObjectOfType(typeof(worldManager));
		print((((Mathf.FloorToInt((Application.loadedLevel -1) / 10) + 1)) * 10).ToString());
		
		if (!manager.levelIsTutorial) {
			if (!manualMultipliers) {
				// Scene L falls in block b = (L-1)/10 + 1 (integer division), and the start is
				// 10000 + 100*(L - 10b) + 3000b. Example: L = 23 gives b = 3 and 10000 - 700 +
				// 9000 = 18300; L = 30 gives 19000, and L = 1 gives 12100.
				startingPoints = (10000 + (100 * (Application.loadedLevel - ((Mathf.FloorToInt((Application.loadedLevel - 1) / 10) + 1) * 10)))) + (3000 * (Mathf.FloorToInt((Application.loadedLevel - 1) / 10) + 1));
			}
		} else {
			if (!manualMultipliers) {
				// Tutorial scenes count up from 90, so scene 93 starts at 10000 + 300 = 10300.
				startingPoints = 10000 + ( 100 * (Application.loadedLevel - 90));
			}
		}
		
		startingDirectnessPoints = 3000;
		directnessPoints = startingDirectnessPoints;
			
		currentPoints = startingPoints;
		startingPos = player.transform.
			FindChild("movementOffset").
			FindChild("rotationOffset").
			FindChild("shiftposes").
			FindChild("BodyCtrl").
			FindChild("HipCtrl").
			FindChild("Spine 1").
			FindChild("Spine 2").
			FindChild("Neck").
			FindChild("Head").
			FindChild("Hair");
		
		
		bonusesGiven = false;
		
		textPrefab = (GameObject)Resources.Load("PointText", typeof(GameObject));
		
	}
	
	void AddBonuses() {
		// Remaining plus directness points are scaled by coins: 8000 + 3000 with two coins gives
		// RoundToInt(11000 * 1.4) = 15400. Coin counts other than 1 to 3 keep a factor of 1.
		AddTotalPoints(currentPoints, "Points Earned: ");
		AddTotalPoints(directnessPoints, "Direct Path Bonus: ");
		PlainText("Directness Bonus: " + directnessPoints.ToString());
		float multiplier = 1;
		switch(manager.collectedCoins) {
			
			case 1:
				multiplier = 1.2f;
				break;
			case 2:
				multiplier = 1.4f;
				break;
			case 3 :
				multiplier = 1.6f;
				break;
		}
		totalPoints = Mathf.RoundToInt(totalPoints * multiplier);
		if (totalPoints < 0) {
			totalPoints = 0;
		}
		// Tutorial results are never saved; other levels write the total only when it beats the
		// stored high score for this scene index.
		if (!manager.levelIsTutorial) {
			if (xmlWriter.instance.GetHighScore(Application.loadedLevel) < totalPoints) {
				xmlWriter.instance.SetHighScore(Application.loadedLevel, totalPoints);
			}
		}
	}
	
	public void PlainText(string textShown) {
		
		GameObject particle = (GameObject)Instantiate(textPrefab, startingPos.position, Quaternion.Euler(player.transform.eulerAngles.x, player.transform.eulerAngles.y, player.transform.eulerAngles.z));
		pointText pText = particle.GetComponent<pointText>();
		pText.color = positiveColor;
		pText.text = textShown;
		pText.showUp = true;
			
		
		
	}
	
	void AddTotalPoints(int amount, string textShown) {
		
		totalPoints += amount;
	}
	
	public void AddDirectnessPoints(int amount) {
		directnessPoints += amount;
	}

	/// <summary>
	/// With secret set, the score changes silently. Otherwise a text object shows +amount in
	/// positiveColor for a gain, or the plain number in negativeColor for zero or a loss.
	/// </summary>
	public void AddPoints(int amount, bool secret) {
		currentPoints += amount;
		
		if (!secret) {
			GameObject particle = (GameObject)Instantiate(textPrefab, startingPos.position, Quaternion.Euler(player.transform.eulerAngles.x, player.transform.eulerAngles.y, player.transform.eulerAngles.z));
			pointText pText = particle.GetComponent<pointText>();
			string text = string.Empty;
			if (amount > 0) {
				text = "+" + amount.ToString();
				pText.color = positiveColor;
			}
			if (amount <= 0) {
				text = amount.ToString();
				pText.color = negativeColor;
			}
			pText.text = text;
			pText.showUp = true;
		}
			
		
		
	}
	
	void Update () {
		
		if (player.Gate.endLevel) {
			// endLevel stays true over many frames, so bonusesGiven keeps the bonus to a single
			// run.
			if (!bonusesGiven) {
				AddBonuses();
				bonusesGiven = true;
			}
			
		}
		
		// Mirrors the coin multipliers of AddBonuses for display; with more than three coins the
		// previous value is kept.
		switch (manager.collectedCoins) {
			case 0: 
				modifiedCurrentPoints = currentPoints;
				break;
			case 1:
				modifiedCurrentPoints = Mathf.RoundToInt(currentPoints * 1.2f);
				break;
			case 2:
				modifiedCurrentPoints = Mathf.RoundToInt(currentPoints * 1.4f);
				break;
			case 3 :
				modifiedCurrentPoints = Mathf.RoundToInt(currentPoints * 1.6f);
				break;
		}
		// Draining stops on death or win. A score pushed below zero, by draining or by a negative
		// AddPoints, is reset to 0 on a later frame.
		if (currentPoints > 0) {
			if (!player.doing.dead) {
				if (!player.doing.won) {
					// The fraction of a point left each frame is carried to the next, so the drain is
					// subtractionSpeed per second at any frame rate.
					drain += Time.deltaTime * subtractionSpeed;
					currentPoints -= (int)drain;
					drain -= (int)drain;
				}
			}
		} else if (currentPoints < 0) {
			currentPoints = 0;
		}
	}
}
