using UnityEngine;

/// <summary>
/// A value from 0 to 1; onUpdate is called when the user moves it to a new value.
/// </summary>
public class MSlider : MonoBehaviour {
	public float value;
	public System.Action<MSlider> onUpdate;

	public void Drag(float to) {
		to = Mathf.Clamp(to, 0, 1);
		if (to != value) {
			value = to;
			if (onUpdate != null) {
				onUpdate(this);
			}
		}
	}
}
