/*
 * Tracks which of the four drive buttons is held. Each button's onDown sets its flag and its
 * onClick clears it, and releasing the back button also zeroes MoveCar's vertical axis on this
 * object.
 */
using UnityEngine;

public class CarUI : MScene {
	public bool is_btn_right_pressed = false;
	public bool is_btn_left_pressed = false;
	public bool is_btn_forward_pressed = false;
	public bool is_btn_back_pressed = false;
	// Use this for initialization
	void Start () {
		getButton ("MoveForward").onDown = delegate(MButton a) {
			is_btn_forward_pressed = true;
		};
		getButton ("MoveForward").onClick = delegate(MButton a) {
			is_btn_forward_pressed = false;
		};
		getButton ("MoveBack").onDown = delegate(MButton b) {
			is_btn_back_pressed = true;
		};
		getButton ("MoveBack").onClick = delegate(MButton b) {
			is_btn_back_pressed = false;
			// Only the back button touches MoveCar here; the other three only clear their flag.
			transform.GetComponent<MoveCar> ().vertical_axis = 0;
		};
		getButton ("MoveRight").onDown = delegate(MButton c) {
			is_btn_right_pressed = true;
		};
		getButton ("MoveRight").onClick = delegate(MButton c) {
			is_btn_right_pressed = false;
		};
		getButton ("MoveLeft").onDown = delegate(MButton d) {
			is_btn_left_pressed = true;
		};
		getButton ("MoveLeft").onClick = delegate(MButton d) {
			is_btn_left_pressed = false;
		};
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
