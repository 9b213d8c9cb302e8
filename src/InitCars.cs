/*
 * Sets up a race. If a car was picked in the garage, it replaces the scene's MoveCar with that car
 * and retargets the camera. It then spawns one bot per Track.bots_type entry in a grid with
 * driving off. Update counts down on CenterText and then sets is_start and enables the bots' AI.
 */
using UnityEngine;

public class InitCars : MonoBehaviour {
	Transform player;
	Transform[] bots;
	public Transform[] bot_car_types = new Transform[0];
	/// <summary>
	/// Static, so it is reset in Start, because statics keep their value across scene loads.
	/// </summary>
	public static bool is_start = false;

	float start_t = 4;
	float t1 = 0;

	void screenShoote() {
		
		Application.CaptureScreenshot(Application.persistentDataPath + "/" + "screen" + Random.Range (0,11111).ToString () + ".png");
		Invoke ("screenShoote", 5);
	}

	// Use this for initialization
	void Start () {

		is_start = false;
		FindObjectOfType<MyMusic> ().Reload ("Track 5");
		bots = new Transform[Track.bots_type.Count];
		if (Garage.selected_car) {
			print (Random.value);
			// Colliders go off first because Destroy takes effect only at frame end, so the
			// placeholder would otherwise collide with the new car spawned at its pose.
			foreach (Collider c in FindObjectOfType<MoveCar> ().transform.GetComponentsInChildren<Collider>()) {
				c.enabled = false;
			}
			Vector3 pos = FindObjectOfType<MoveCar> ().transform.position;
			Quaternion rot = FindObjectOfType<MoveCar> ().transform.rotation;
			Destroy (FindObjectOfType<MoveCar> ().transform.gameObject);
			Transform new_car = (Transform)Instantiate (Garage.selected_car, pos, rot);
			new_car.rigidbody.useGravity = true;
			player = new_car;

			FindObjectOfType<CameraFollowCar> ().target = player.rigidbody;
		} else {
			player = FindObjectOfType<MoveCar> ().transform;
		}
		player.GetComponent<PlayerControl> ().enabled = true;
		player.GetComponent<CarBotAI> ().enabled = false;
		
		Vector3 offset = Vector3.zero;
		// Bots fill rows sideways, and every 2nd, 3rd or 5th bot (for under 7, under 10 or more
		// bots) resets the offset straight ahead. With 4 bots the offsets are right*15,
		// forward*15, forward*15+right*15 and forward*30.
		for (int i = 0; i < Track.bots_type.Count; i++) {
			if (Track.bots_type.Count < 7) {
				offset += player.right * 15;
				if ((i + 1) % 2 == 0) {
					offset = player.forward * 15	* (i + 1) / 2;
				}
			} else if (Track.bots_type.Count < 10) {
				offset += player.right * 8;
				if ((i + 1) % 3 == 0) {
					offset = player.forward * 15	* (i + 1) / 3;
				}
			} else {
				offset += player.right * 3;
				if ((i + 1) % 5 == 0) {
					offset = player.forward * 10	* (i + 1) / 5;
				}
			}
			// With no bot prefabs set, bots are copies of the player car, and their PlayerControl
			// is switched off below.
			if (bot_car_types.Length == 0) {
				bots [i] = (Transform)Instantiate (player, player.position + offset, player.rotation);
			} else {
				bots [i] = (Transform)Instantiate (bot_car_types [Random.Range(0, bot_car_types.Length)], player.position + offset, player.rotation);
			}
			bots [i].GetComponent<PlayerControl> ().enabled = false;
			bots [i].GetComponent<CarBotAI> ().enabled = false;
		}

		GameObject.Find ("CenterText").GetComponent<TextMesh> ().text = "" + start_t;

		

	}




	/// <summary>
	/// Copies one body material, tints it mostly red, blue or green at random, and shares that one
	/// material across the named body and wheel parts.
	/// </summary>
	void SetRandomColor(Transform car) {
		Material m_mt;
		m_mt  = new Material (car.FindChild ("adskaya_tachila").FindChild ("Line005").renderer.material);

		switch (Random.Range (0, 3)) {
				case 0:
					m_mt.color = new Color (Random.Range (0.8f, 1f), Random.Range (0, 0.2f), Random.Range (0, 0.2f), m_mt.color.a);
						break;
				case 1:
						m_mt.color = new Color (Random.Range (0, 0.2f), Random.Range (0, 0.2f), Random.Range (0.8f, 1f), m_mt.color.a);
						break;
				default:
						m_mt.color = new Color (Random.Range (0, 0.2f), Random.Range (0.8f, 1f), Random.Range (0, 0.2f), m_mt.color.a);
						break;
		}
		car.FindChild ("adskaya_tachila").FindChild ("Line005").renderer.material = m_mt;
		car.FindChild ("adskaya_tachila").FindChild ("Line004").renderer.material = m_mt;
		car.FindChild ("adskaya_tachila").FindChild ("Box015").renderer.material = m_mt;
		car.FindChild ("wheelBR").FindChild ("wheel").FindChild ("wheel").FindChild ("Cylinder04").renderer.material = m_mt;
		car.FindChild ("wheelFR").FindChild ("wheel").FindChild ("wheel").FindChild ("Cylinder07").renderer.material = m_mt;
		car.FindChild ("wheelBL").FindChild ("wheel").FindChild ("wheel").FindChild ("Cylinder05").renderer.material = m_mt;
		car.FindChild ("wheelFL").FindChild ("wheel").FindChild ("wheel").FindChild ("Cylinder06").renderer.material = m_mt;

	}

	// Update is called once per frame
	void Update () {
		t1 += Time.deltaTime;
		if (t1 > start_t + 3 && GameObject.Find ("CenterText")) {
			GameObject.Find ("CenterText").GetComponent<TextMesh> ().text = "";
		}
		if (is_start)
			       return;
		// Truncation makes the label read 3, 2 and 1 over the first three seconds, then "GO!"
		// while start_t - t1 is below 1.
		if ((int)(start_t - t1) == 0) {
			GameObject.Find ("CenterText").GetComponent<TextMesh> ().text = "GO!";
		} else if (GameObject.Find ("CenterText")) {
			GameObject.Find ("CenterText").GetComponent<TextMesh> ().text = "" + (int)(start_t - t1);
		} else {
			// If CenterText is gone, t1 jumps past start_t, so the race starts on this frame.
			t1 = start_t + 1;
		}

		if (t1 > start_t) {
			is_start = true;
			player.GetComponent<PlayerControl> ().enabled = true;
			for (int i = 0; i < bots.Length; i++) {
				bots [i].GetComponent<CarBotAI> ().enabled = true;
			}
		}


	}
}
