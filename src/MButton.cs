using UnityEngine;

/// <summary>
/// A touch calls onDown and its release calls onClick, each with the button.
/// </summary>
public class MButton : MonoBehaviour {
	public System.Action<MButton> onDown;
	public System.Action<MButton> onClick;

	void OnMouseDown() {
		if (onDown != null) {
			onDown(this);
		}
	}

	void OnMouseUp() {
		if (onClick != null) {
			onClick(this);
		}
	}
}
