using UnityEngine;

/// <summary>
/// Follows the player until he dies or wins, then holds still on the end screen.
/// </summary>
public class Cam : MonoBehaviour {
	public bool move = true;
	public bool screenIsDeath;
	float followSpeed = 5f;
	
	PlayerController player;
	
	void Start () {
		player = (PlayerController)FindObjectOfType(typeof(PlayerController));
	}
	
	void LateUpdate () {
		if (player.doing.dead || player.doing.won) {
			move = false;
			screenIsDeath = true;
		}
		if (move) {
			transform.position = transform.position + (target() - transform.position) * System.Math.Min(1f, Time.deltaTime * followSpeed);
		}
	}
	
	Vector3 target () {
		return new Vector3(player.transform.position.x, player.transform.position.y, transform.position.z);
	}
	
	public void resetPos () {
		transform.position = target();
	}
}
