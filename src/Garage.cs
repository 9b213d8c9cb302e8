/*
 * Runs the car selection screen. It shows one car prefab chosen by model index (0 to 2) and color
 * index and slowly spins it and the garage. The chosen prefab goes into a static field that
 * InitCars reads, and each arrow button steps an index with wraparound and rebuilds the shown car.
 */
using UnityEngine;
using System.Collections.Generic;

public class Garage : MScene {
	private const int car_clr_yellow = 0;
	private const int car_clr_blue = 1;
	private const int car_clr_orange = 2;
	private const int car_clr_violet = 3;

	/// <summary>
	/// Holds the prefab rather than the spawned copy, so the race scene can instantiate a fresh car
	/// from it.
	/// </summary>
	public static Transform selected_car;
	public List<Transform[]> cars = new List<Transform[]> ();
	public Transform[] car1_colors;
	public Transform[] car2_colors;
	public Transform[] car3_colors;
	int cur_color = 0;
	int cur_model = 0;

	// Use this for initialization
	void Start () {
		QualitySettings.shadowDistance = 20;
		transform.FindChild ("car").GetComponent<Rigidbody> ().useGravity = false;
		BuildCar ();
		getButton ("PlayBtn").onDown = delegate(MButton a) {
			Application.LoadLevel ("Levels");
		};
		getButton ("Up1Btn").onDown = delegate(MButton a) {
			cur_color++;
			// Color wraps on car1_colors' length for every model, so car2_colors and car3_colors
			// need at least that many entries.
			if (cur_color >= car1_colors.Length) {
				cur_color = 0;
			}
			BuildCar ();
		};
		getButton ("Up2Btn").onDown = delegate(MButton a) {
			cur_model++;
			if (cur_model >= 3) {
				cur_model = 0;
			}
			BuildCar ();
		};
		getButton ("Dwn1Btn").onDown = delegate(MButton b) {
			cur_color--;
			if (cur_color < 0) {
				cur_color = car1_colors.Length - 1;
			}
			BuildCar ();
		};
		getButton ("Dwn2Btn").onDown = delegate(MButton b) {
			cur_model--;
			if (cur_model < 0) {
				cur_model = 2;
			}
			BuildCar ();
		};
	}
	
	// Update is called once per frame
	void Update () {

		if (transform.FindChild ("car")) {
			transform.FindChild ("car").localRotation *= Quaternion.AngleAxis (Time.deltaTime * 5, transform.FindChild ("car").up);
		}
		if (transform.FindChild ("garage")) {
			transform.FindChild ("garage").localRotation *= Quaternion.AngleAxis (Time.deltaTime * 5, transform.FindChild ("car").up);
		}

	}

	/// <summary>
	/// Keeps the old car's pose and disables the child colliders before Destroy, which only removes
	/// the object at frame end. It then spawns the chosen prefab, falling back to car1 for any
	/// other model, and names it "car" so the FindChild lookups find it. Finally it turns off its
	/// driving scripts and gravity and parents it here.
	/// </summary>
	Transform BuildCar() {
		Vector3 p = transform.FindChild ("car").position;
		Quaternion q = transform.FindChild ("car").rotation;

		foreach (Collider c in transform.GetComponentsInChildren<Collider>()) {
			c.enabled = false;
		}
		Destroy (transform.FindChild ("car").gameObject);
		Transform new_car = null;
		if (cur_model == 2) {
			new_car = (Transform)Instantiate (car3_colors [cur_color]);
			selected_car = car3_colors [cur_color];
		}
		if (cur_model == 1) {
			new_car = (Transform)Instantiate (car2_colors [cur_color]);
			selected_car = car2_colors [cur_color];
		}

		if (!new_car) {
			new_car = (Transform)Instantiate (car1_colors [cur_color]);
			selected_car = car1_colors [cur_color];
		}

		if (new_car) {
			new_car.name = "car";
			new_car.GetComponent<PlayerControl> ().enabled = false;
			new_car.GetComponent<CarBotAI> ().enabled = false;
			new_car.position = p;
			new_car.rotation = q;
			new_car.rigidbody.useGravity = false;
			new_car.parent = transform;
		
		}
		return new_car;
	}
}
