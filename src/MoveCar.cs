using UnityEngine;

/// <summary>
/// Drives its car from the steering and throttle axes, and follows it round the track's markers.
/// </summary>
public class MoveCar : MonoBehaviour {
	public float horizontal_axis = 0;
	public float vertical_axis = 0;
	public float max_speed = 40;
	// Degrees per second at full lock and full speed.
	public float turn_speed = 90;
	public float mark_radius = 10;
	float speed = 0;
	int next_mark = 0;
	int laps = 0;
	Track[] marks;

	void Start () {
		marks = FindObjectsOfType<Track> ();
		System.Array.Sort (marks, (a, b) => string.CompareOrdinal (a.name, b.name));
	}

	void FixedUpdate () {
		if (!InitCars.is_start || marks.Length == 0)
			return;
		speed += (vertical_axis * max_speed - speed) * Time.deltaTime;
		transform.rotation *= Quaternion.AngleAxis (horizontal_axis * turn_speed * Time.deltaTime * speed / max_speed, Vector3.up);
		rigidbody.velocity = transform.forward * speed;

		if ((GetNextMark ().position - transform.position).magnitude < mark_radius) {
			next_mark++;
			if (next_mark == marks.Length) {
				next_mark = 0;
				laps++;
				if (GetComponent<PlayerControl> ().enabled && laps >= Track.loop_count) {
					FindObjectOfType<Game> ().Complete (true, laps);
				}
			}
		}
	}

	public Transform GetNextMark () {
		return marks [next_mark].transform;
	}
}
