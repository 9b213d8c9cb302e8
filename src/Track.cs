using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A track marker; the statics hold the race that the menus set up.
/// </summary>
public class Track : MonoBehaviour {
	public static string lvl_name = "Level_2";
	public static int loop_count = 3;
	// One entry per bot.
	public static List<int> bots_type = new List<int>();

	// The throttle that a bot takes towards this marker.
	public float recomended_speed = 1;
}
