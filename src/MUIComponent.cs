using UnityEngine;

/// <summary>
/// A UI element's width, and its scale, which is its object's.
/// </summary>
public class MUIComponent : MonoBehaviour {
	public float width;

	public float scaleX {
		get { return transform.localScale.x; }
		set { transform.localScale = new Vector3(value, transform.localScale.y, transform.localScale.z); }
	}

	public float scaleY {
		get { return transform.localScale.y; }
		set { transform.localScale = new Vector3(transform.localScale.x, value, transform.localScale.z); }
	}
}
