using UnityEngine;

/// <summary>
/// Ends the race: shows the result, then returns to the menu at normal speed.
/// </summary>
public class Game : MonoBehaviour {
	public float result_time = 3;
	bool is_over = false;

	public void Complete (bool win, int laps) {
		if (is_over)
			return;
		is_over = true;
		GameObject.Find ("BestText").GetComponent<ShowLabel> ().Show ((win ? "You win! Laps: " : "You lose! Laps: ") + laps, result_time);
	}

	void Update () {
		if (!is_over)
			return;
		// Counted in real time, as the game may be in slow motion.
		result_time -= Time.deltaTime / Time.timeScale;
		if (result_time <= 0) {
			Time.timeScale = 1;
			Application.LoadLevel ("Menu");
		}
	}
}
