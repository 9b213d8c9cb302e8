using UnityEngine;

/// <summary>
/// A label whose text is its object's TextMesh.
/// </summary>
public class LabelUpUi : MonoBehaviour {
	public string text {
		get { return GetComponent<TextMesh>().text; }
		set { GetComponent<TextMesh>().text = value; }
	}
}
