using UnityEngine;

/// <summary>
/// The hall scene.
/// </summary>
public class GameHallScene : MonoBehaviour {

	/// <summary>
	/// Row of the notice table (127) that the notice panel shows.
	/// </summary>
	public static int Type = 1;
}
