using UnityEngine;

/// <summary>
/// The app's object, kept across levels: pause state, the part of the world in view and the
/// player's profile.
/// </summary>
public class MApplication : MonoBehaviour {
	public static MApplication instance;
	public bool pause = false;
	public Rect worldViewArea;
	public MProfile profile = new MProfile();

	void Awake() {
		instance = this;
		DontDestroyOnLoad(gameObject);
	}

	void OnApplicationPause(bool paused) {
		pause = paused;
	}
}

/// <summary>
/// The player's volumes, kept in PlayerPrefs.
/// </summary>
public class MProfile {
	public float musicVolume {
		get { return PlayerPrefs.GetFloat("musicVolume", 1); }
		set { PlayerPrefs.SetFloat("musicVolume", value); }
	}

	public float soundVolume {
		get { return PlayerPrefs.GetFloat("soundVolume", 1); }
		set { PlayerPrefs.SetFloat("soundVolume", value); }
	}
}
