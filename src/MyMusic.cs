using UnityEngine;

/// <summary>
/// Plays a level's music track.
/// </summary>
public class MyMusic : MonoBehaviour {
	public void Reload(string track) {
		MySounds.tracks.clip = Resources.Load<AudioClip>(track);
		MySounds.tracks.Play();
	}
}
