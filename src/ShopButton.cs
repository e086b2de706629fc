using UnityEngine;

/// <summary>
/// The hall's shop button.
/// </summary>
public class ShopButton : MonoBehaviour {

	/// <summary>
	/// 1 once the shop has been opened from the not-enough-gold notice.
	/// </summary>
	public static int ShopMark;
}
