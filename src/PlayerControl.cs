using UnityEngine;

/// <summary>
/// Sets its car's axes from the on-screen buttons, the keyboard and, in wheel mode, the tilt.
/// </summary>
public class PlayerControl : MonoBehaviour {
	void Update () {
		CarUI ui = GetComponent<CarUI> ();
		float horizontal = Input.GetAxis ("Horizontal");
		float vertical = Input.GetAxis ("Vertical");
		if (ControlSetting.control_by_wheel && horizontal == 0) {
			horizontal = Mathf.Clamp (Input.acceleration.x * 2f, -1, 1);
		}
		if (ui.is_btn_left_pressed) {
			horizontal = -1;
		}
		if (ui.is_btn_right_pressed) {
			horizontal = 1;
		}
		if (ui.is_btn_forward_pressed) {
			vertical = 1;
		}
		if (ui.is_btn_back_pressed) {
			vertical = -1;
		}
		GetComponent<MoveCar> ().horizontal_axis = horizontal;
		// The throttle stays as it is until another is given.
		if (vertical != 0) {
			GetComponent<MoveCar> ().vertical_axis = vertical;
		}
	}
}
