/*
 * Eases a tracked position and velocity toward the target car each physics step, then sets the
 * camera behind and above that smoothed heading, aimed ahead along it. Start seeds the position
 * from the target and turns off its Doppler effect.
 */
using UnityEngine;

public class CameraFollowCar : MonoBehaviour {
	public Rigidbody target;
	float dist = 13;
	Vector3 look_pos = Vector3.zero;
	Vector3 look_vel = Vector3.zero;
	Vector3 v_norm;
	Vector3 def_p;
   	
	float camera_speed_kof = 4;

	void screenShoote() {
	if (Application.platform == RuntimePlatform.WindowsPlayer) {
			Application.CaptureScreenshot(Application.persistentDataPath + "/" + "screen" + Random.Range (0,11111).ToString () + ".png");
			Invoke ("screenShoote", 3);
		}
	}

	void Start () {
		v_norm = Vector3.forward;
		if (target) {
			v_norm = target.transform.forward;
			look_pos = target.transform.position;
		}
		if (target && target.audio) {
			target.audio.dopplerLevel = 0;
		}

	}
	
	void FixedUpdate () {
		if (!target)
						return;

		// Exponential easing: with a factor of 4 and a 0.02 s step, each step closes 8% of the
		// remaining gap.
		look_vel += (target.velocity - look_vel) * camera_speed_kof * Time.deltaTime;
		look_pos += (target.transform.position - look_pos) * camera_speed_kof  * Time.deltaTime;
		v_norm = look_vel.normalized;
		// When the smoothed velocity is zero, v_norm is zero too, so the camera sits straight
		// above the car.
		transform.position = look_pos + look_vel / camera_speed_kof - v_norm * dist + target.transform.up * dist / 1.3f;
		transform.LookAt (look_pos + look_vel * 4, target.transform.up);
	}
}
