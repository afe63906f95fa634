/*
 * Serializable holders pairing a spawn position with a rotation vector, grouped into top, bottom,
 * left and right slots.
 */
using UnityEngine;

[System.Serializable]
public class piggyBackPos {
	public Vector3 spawnPos;
	public Vector3 spawnRot;
}

[System.Serializable]
public class obsticlePos {
	public piggyBackPos topPos;
	public piggyBackPos bottomPos;
	public piggyBackPos leftPos;
	public piggyBackPos rightPos;

}
