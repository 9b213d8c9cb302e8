/*
 * Loads the choice between wheel and arrow controls from PlayerPrefs into a static flag and shows
 * the matching indicator under CtrlBtn. A click on CtrlBtn flips the choice, saves it and redraws
 * the indicator.
 */
using UnityEngine;

public class ControlSetting : MonoBehaviour {
	public static bool control_by_wheel = false;
	// Use this for initialization
	void Start () {
		
		// A missing key reads as 0, so arrows are the default, and any nonzero stored value means
		// wheel.
		control_by_wheel = PlayerPrefs.GetInt ("control_by_wheel") == 0  ? false : true;
		
		GameObject.Find ("CtrlBtn").transform.FindChild ("CtrlArrBtn").GetChild (0).renderer.enabled = !control_by_wheel;
		GameObject.Find ("CtrlBtn").transform.FindChild ("CtrlRulBtn").GetChild (0).renderer.enabled = control_by_wheel;
		GameObject.Find ("CtrlBtn").GetComponent<MButton>().onClick = delegate(MButton a) {
			control_by_wheel = !control_by_wheel;
			
			PlayerPrefs.SetInt ("control_by_wheel", control_by_wheel ? 1 : 0);
			
			GameObject.Find ("CtrlBtn").transform.FindChild ("CtrlArrBtn").GetChild (0).renderer.enabled = !control_by_wheel;
			GameObject.Find ("CtrlBtn").transform.FindChild ("CtrlRulBtn").GetChild (0).renderer.enabled = control_by_wheel;
		};
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
