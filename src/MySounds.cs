using UnityEngine;

/// <summary>
/// The app's music (tracks) and sounds (effects), playing at the profile's volumes.
/// </summary>
public class MySounds : MonoBehaviour {
	public static AudioSource tracks;
	public static AudioSource effects;

	void Awake() {
		DontDestroyOnLoad(gameObject);
		tracks = gameObject.AddComponent<AudioSource>();
		effects = gameObject.AddComponent<AudioSource>();
		tracks.volume = MApplication.instance.profile.musicVolume;
		effects.volume = MApplication.instance.profile.soundVolume;
	}
}

/// <summary>
/// The music's volume under the framework's name.
/// </summary>
public static class MMusic {
	public static float volume {
		get { return MySounds.tracks.volume; }
		set { MySounds.tracks.volume = value; }
	}
}

/// <summary>
/// The sounds' volume under the framework's name.
/// </summary>
public static class MSound {
	public static float volume {
		get { return MySounds.effects.volume; }
		set { MySounds.effects.volume = value; }
	}
}
