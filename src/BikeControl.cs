/*
 * Keeps a bike on the ground: each physics step, four downward rays align its yaw, roll and pitch
 * to the surface, it snaps onto the point below and is pushed forward while steering by input.
 * Finish crossings count laps and raise speed; other hits end the run.
 */
using UnityEngine;

public class BikeControl : MonoBehaviour {



	/// <summary>
	/// Forward velocity and the scale of every turn; grows by 20 per lap.
	/// </summary>
	private float speed = 50f;
	public Transform sparks;
	/// <summary>
	/// Count of crashes; once nonzero, forward velocity is no longer set.
	/// </summary>
	private int colisions = 0;
	private int finish_count = 0;

	private string anim_pos = string.Empty;
	public Transform pacan_1;
	public Transform pacan_2;

	// Use this for initialization
	void Start () {
		Physics.IgnoreCollision(this.collider, GameObject.Find("track").transform.collider);	
	}

	void FixedUpdate () {
		RaycastHit hit,hitr,hitl,hitf,hitb;

		Physics.Raycast(transform.position + transform.up * 5f + transform.right,-transform.up,out hitr,30.0f,5);
		Physics.Raycast(transform.position + transform.up * 5f - transform.right,-transform.up,out hitl,30.0f,5);

		Physics.Raycast(transform.position + transform.up * 5f + transform.forward,-transform.up,out hitf,30.0f,5);
		Physics.Raycast(transform.position + transform.up * 5f - transform.forward,-transform.up,out hitb,30.0f,5);


		// A longer right ray means lower ground on the right; e.g. right 5.2, left 5.0, step 0.02,
		// speed 50 gives 0.2 degrees.
		transform.rotation *= Quaternion.AngleAxis ( Time.fixedDeltaTime  * (hitr.distance - hitl.distance) * speed, Vector3.up);
		transform.rotation *= Quaternion.AngleAxis (-Time.fixedDeltaTime  * (hitr.distance - hitl.distance) * speed, Vector3.forward);


		transform.rotation *= Quaternion.AngleAxis ( Time.fixedDeltaTime  * (hitf.distance - hitb.distance) * speed,  Vector3.right);

		if(Physics.Raycast(transform.position + transform.up * 3f, -transform.up, out hit, 30.0f, 5))
		{
						transform.position = hit.point; 
		}

		if(colisions == 0){
			rigidbody.velocity = transform.forward * speed;

		}

		float Horizontal = Input.GetAxis("Horizontal");
		// Falls back to device tilt, doubled, when no key or stick input is given.
		if(Horizontal == 0)
			Horizontal = Input.acceleration.x *2f;

		if (Horizontal > 1) {
			Horizontal = 1;
		}
		if (Horizontal < -1) {
			Horizontal = -1;
		}


		transform.rotation *= Quaternion.AngleAxis(Time.fixedDeltaTime * Horizontal * (speed*2), Vector3.forward);

		if(Mathf.Abs(Horizontal) <= 0.3)
			anim_pos = string.Empty;

	}


	void OnCollisionEnter (Collision collision)
	{
		foreach (ContactPoint contact in collision.contacts) {
			if(contact.otherCollider.name.Equals("FinishMark")){
				finish_count ++;
				speed += 20f;
			}else if(contact.otherCollider.name.Equals("track")){
				
			}else{
				Instantiate(sparks,contact.point,new Quaternion());
				colisions ++;
				// Only the first crash reports a loss and slows time to 5%.
				if(colisions <= 1){
					GameObject.FindObjectOfType<Game>().Complete(false,finish_count);
					Time.timeScale = 0.05f;
				}
				print(contact.otherCollider.name);
			}

		}

	}

	void OnTriggerEnter(Collider collision){
		if(collision.name.Equals("FinishMark")){
			finish_count ++;
			// Only the fourth crossing finishes the run, after three lap announcements.
			if(finish_count > 3){
				speed = 0;
				GameObject.FindObjectOfType<Game>().Complete(true,finish_count);
			}
			else{
				speed += 20f;

				GameObject.Find("BestText").GetComponent<ShowLabel>().Show("Current Lap: " + finish_count + "/3",2);
			}
		}
	}
}
