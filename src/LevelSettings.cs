/*
 * Runs the race setup screen. It highlights the chosen level and stores it in Track.lvl_name, and
 * keeps player and lap counts as text on two LabelUpUi labels that the arrow buttons step within
 * limits. PlayBtn parses those labels into Track.loop_count and Track.bots_type and loads the Game
 * scene.
 */
using UnityEngine;

public class LevelSettings : MScene {
	// Use this for initialization
	void Start () {
		// An unselected button is dimmed to 70% gray with its first child renderer hidden, and the
		// selected one is white with its child shown.
		const float c_v = 0.7f;
		if (Track.lvl_name.Equals ("Level_Hell")) {
			GameObject.Find ("Lvl2Btn").GetComponent<Renderer>().material.color = new Color(c_v, c_v, c_v);
			GameObject.Find ("Lvl1Btn").GetComponent<Renderer>().material.color = new Color(1f, 1f, 1f);

			GameObject.Find ("Lvl1Btn").transform.GetChild(0).GetComponent<Renderer>().enabled = true;
			GameObject.Find ("Lvl2Btn").transform.GetChild(0).GetComponent<Renderer>().enabled = false;

		} else {
			// Any stored name other than "Level_Hell" becomes "Level_2", so Track.lvl_name always
			// matches the highlighted button.
			Track.lvl_name = "Level_2";
			GameObject.Find ("Lvl2Btn").GetComponent<Renderer>().material.color = new Color(1f, 1f, 1f);
			GameObject.Find ("Lvl1Btn").GetComponent<Renderer>().material.color = new Color(c_v, c_v, c_v);
			
			GameObject.Find ("Lvl1Btn").transform.GetChild(0).GetComponent<Renderer>().enabled = false;
			GameObject.Find ("Lvl2Btn").transform.GetChild(0).GetComponent<Renderer>().enabled = true;
		}



		getButton ("Lvl1Btn").onDown = delegate(MButton a) {
			Track.lvl_name = "Level_Hell";
			GameObject.Find ("Lvl2Btn").GetComponent<Renderer>().material.color = new Color(c_v, c_v, c_v);
			GameObject.Find ("Lvl1Btn").GetComponent<Renderer>().material.color = new Color(1f, 1f, 1f);

			GameObject.Find ("Lvl1Btn").transform.GetChild(0).GetComponent<Renderer>().enabled = true;
			GameObject.Find ("Lvl2Btn").transform.GetChild(0).GetComponent<Renderer>().enabled = false;
		};
		getButton ("Lvl2Btn").onDown = delegate(MButton a) {
			Track.lvl_name = "Level_2";
			GameObject.Find ("Lvl2Btn").GetComponent<Renderer>().material.color = new Color(1f, 1f, 1f);
			GameObject.Find ("Lvl1Btn").GetComponent<Renderer>().material.color = new Color(c_v, c_v, c_v);
			
			GameObject.Find ("Lvl1Btn").transform.GetChild(0).GetComponent<Renderer>().enabled = false;
			GameObject.Find ("Lvl2Btn").transform.GetChild(0).GetComponent<Renderer>().enabled = true;
		};
		getButton ("PlayBtn").onDown = delegate(MButton a) {
			// Convert.ToInt32 throws on text that is not an integer, so both labels must hold
			// digits when Play is pressed.
			Track.loop_count = System.Convert.ToInt32(GameObject.Find ("LapsText").GetComponent<LabelUpUi> ().text);
			Track.bots_type.Clear();
			// One slot is the player, so the bot count is players minus one; with "5" players,
			// four bots of type 1 are added. The list is cleared first so entries from an earlier
			// visit do not pile up in the static list.
			for(int i = 0; i < System.Convert.ToInt32(GameObject.Find ("PlayersText").GetComponent<LabelUpUi> ().text) - 1; i++) {
				Track.bots_type.Add(1);
			}
			Application.LoadLevel ("Game");
		};
		getButton ("Up1Btn").onDown = delegate(MButton a) {
			// Through these buttons, players stay within 2 to 40 and laps within 1 to 100. Each
			// handler reparses the label, checks the bound and writes the new value back.
			if (System.Convert.ToInt32 (GameObject.Find ("PlayersText").GetComponent<LabelUpUi> ().text) <  40) {
				GameObject.Find ("PlayersText").GetComponent<LabelUpUi> ().text = "" + (System.Convert.ToInt32 (GameObject.Find ("PlayersText").GetComponent<LabelUpUi> ().text) + 1);
			}
		};
		getButton ("Up2Btn").onDown = delegate(MButton a) {
			if (System.Convert.ToInt32 (GameObject.Find ("LapsText").GetComponent<LabelUpUi> ().text) < 100) {
				GameObject.Find ("LapsText").GetComponent<LabelUpUi> ().text = "" + (System.Convert.ToInt32 (GameObject.Find ("LapsText").GetComponent<LabelUpUi> ().text) + 1);
			}
		};
		getButton ("Dwn1Btn").onDown = delegate(MButton a) {
			if (System.Convert.ToInt32 (GameObject.Find ("PlayersText").GetComponent<LabelUpUi> ().text) > 2) {
				GameObject.Find ("PlayersText").GetComponent<LabelUpUi> ().text = "" + (System.Convert.ToInt32 (GameObject.Find ("PlayersText").GetComponent<LabelUpUi> ().text) - 1);
			}
		};
		getButton ("Dwn2Btn").onDown = delegate(MButton a) {
			if (System.Convert.ToInt32 (GameObject.Find ("LapsText").GetComponent<LabelUpUi> ().text) > 1) {
				GameObject.Find ("LapsText").GetComponent<LabelUpUi> ().text = "" + (System.Convert.ToInt32 (GameObject.Find ("LapsText").GetComponent<LabelUpUi> ().text) - 1);
			}
		};


	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
