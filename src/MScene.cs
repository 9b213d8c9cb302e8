using UnityEngine;

/// <summary>
/// Base of the game's screens: finds their buttons and passes the back key to OnBackClick.
/// </summary>
public class MScene : MonoBehaviour {
	public MButton getButton(string name) {
		return GameObject.Find(name).GetComponent<MButton>();
	}

	protected virtual void Start() {
		InitGui();
	}

	protected virtual void InitGui() {
	}

	protected virtual void OnBackClick() {
	}

	void Update() {
		if (Input.GetKeyDown(KeyCode.Escape)) {
			OnBackClick();
		}
	}
}
