/*
 * Drives a car by writing MoveCar's axes every 0.2 s, aiming at the next track mark in the car's
 * local space. A mark ahead sets throttle from its recommended speed and steers by its sideways
 * direction, and a mark behind makes the car reverse at full lock.
 */
using UnityEngine;

public class CarBotAI : MonoBehaviour {
	float ai_interval = 0.2f;
	/// <summary>
	/// Starts above the interval, so the AI already runs on the first physics step.
	/// </summary>
	float t_ai = 0.2f * 7;
	// Use this for initialization
	void Start () {
		
	}
	
	void FixedUpdate () {
		t_ai += Time.fixedDeltaTime;
		if (t_ai > ai_interval) {
			Vector3 l_p_mark = transform.InverseTransformPoint (transform.GetComponent<MoveCar> ().GetNextMark ().position);

			transform.GetComponent<MoveCar> ().horizontal_axis = 0;
			transform.GetComponent<MoveCar> ().vertical_axis = 0;

			if (l_p_mark.z > 0) {
					transform.GetComponent<MoveCar> ().vertical_axis =  transform.GetComponent<MoveCar> ().GetNextMark ().GetComponent<Track> ().recomended_speed;
					if (l_p_mark.normalized.x > 0) {
							transform.GetComponent<MoveCar> ().horizontal_axis = l_p_mark.normalized.x;
					}
					if (l_p_mark.normalized.x < 0) {
							transform.GetComponent<MoveCar> ().horizontal_axis = l_p_mark.normalized.x;
					}
			} else {
					transform.GetComponent<MoveCar> ().vertical_axis = -1;
					if (l_p_mark.normalized.x < 1.1 && l_p_mark.normalized.x > -0.1) {
							transform.GetComponent<MoveCar> ().horizontal_axis = -1;
					} else {
							transform.GetComponent<MoveCar> ().horizontal_axis = 1;
					}
			}
			t_ai = 0;
		}
	}
}
