using UnityEngine;

public class CameraLookAt : MonoBehaviour {

	public Transform target;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
			// Unity's bool check on the target skips the turn when it is unassigned or destroyed.
			if(target) {
				transform.LookAt(target);
			}
	}
}
