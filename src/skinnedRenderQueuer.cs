using UnityEngine;

/// <summary>
/// A renderQueuer for an object drawn by a SkinnedMeshRenderer.
/// </summary>
public class skinnedRenderQueuer : renderQueuer {
}
