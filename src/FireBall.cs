using UnityEngine;

/// <summary>
/// Projectile fired forward with a random sideways and vertical spread.
/// </summary>
public class FireBall : MonoBehaviour {
	// Use this for initialization
	void Start () {

		float power = 50;
		// Spread on each side axis is within plus or minus half of power, i.e. ±25.
		rigidbody.velocity = transform.forward * power + transform.right * (Random.value - 0.5f) * power + transform.up * (Random.value - 0.5f) * power;

		// Removed after 50 seconds so stray balls do not pile up.
		Destroy (gameObject, 50f);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
