using UnityEngine;

/// <summary>
/// Shows either the steering wheel or the left and right buttons based on the saved mode.
/// </summary>
public class InitControl : MonoBehaviour {

	// Use this for initialization
	void Start () {
		ControlSetting.control_by_wheel = PlayerPrefs.GetInt("control_by_wheel") == 0 ? false : true;
		if (!ControlSetting.control_by_wheel) {
			transform.FindChild("MoveWheel").gameObject.SetActive(false);
		}
		else {
			transform.FindChild("MoveLeft").gameObject.SetActive(false);
			transform.FindChild("MoveRight").gameObject.SetActive(false);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
