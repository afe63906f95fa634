// Stand-in for Unity's standard-asset image effects (global namespace, as they ship): no rendering.
using UnityEngine;

public class Vignetting : MonoBehaviour {
	public float chromaticAberrationIntensity;
}

public class DepthOfField : MonoBehaviour { }

public class BloomAndFlares : MonoBehaviour { }
