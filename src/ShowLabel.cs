using UnityEngine;

/// <summary>
/// Shows a message on its object's TextMesh for a number of seconds.
/// </summary>
public class ShowLabel : MonoBehaviour {
	float time_left = 0;

	public void Show(string text, float seconds) {
		GetComponent<TextMesh>().text = text;
		time_left = seconds;
	}

	void Update() {
		if (time_left > 0) {
			time_left -= Time.deltaTime;
			if (time_left <= 0) {
				GetComponent<TextMesh>().text = "";
			}
		}
	}
}
