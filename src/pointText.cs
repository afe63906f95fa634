using UnityEngine;

/// <summary>
/// A floating score text: once showUp, it shows text in color, rises for a second and removes itself.
/// </summary>
public class pointText : MonoBehaviour {
	public Color color;
	public string text;
	public bool showUp;
	
	float shownFor;
	
	void Update () {
		if (showUp) {
			TextMesh mesh = GetComponent<TextMesh>();
			mesh.text = text;
			mesh.color = color;
			transform.position = transform.position + new Vector3(0, Time.deltaTime, 0);
			shownFor += Time.deltaTime;
			if (shownFor >= 1f) {
				Destroy(gameObject);
			}
		}
	}
}
