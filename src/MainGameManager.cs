using UnityEngine;

/// <summary>
/// The game scene's manager.
/// </summary>
public class MainGameManager : MonoBehaviour {

	/// <summary>
	/// Offset into the levels; the hall resets it to 0.
	/// </summary>
	public static int leveloffset;
}
