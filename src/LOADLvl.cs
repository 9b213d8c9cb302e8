using UnityEngine;

public class LOADLvl : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Loads whichever track the level menu stored in the static Track.lvl_name.
		Application.LoadLevel (Track.lvl_name);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
