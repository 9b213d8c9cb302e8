/*
 * Spins the object about its local x axis at kof degrees per second.
 */
using UnityEngine;

public class AnimatRot: MonoBehaviour {
	public float kof = 3f;

	void Start(){
		
	}

	void FixedUpdate () {
		transform.rotation *= Quaternion.AngleAxis (Time.fixedDeltaTime * kof, Vector3.right);
	}
}
