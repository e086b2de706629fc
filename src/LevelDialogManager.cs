using UnityEngine;

/// <summary>
/// The level ready dialog.
/// </summary>
public class LevelDialogManager : MonoBehaviour {

	/// <summary>
	/// 1 while the stamina panel is open to start a level: with 5 stamina it offers the start.
	/// </summary>
	public static int PowerSign;

	/// <summary>
	/// Shows the dialog for the level.
	/// </summary>
	public void ShowDialog(LevelPointController level){
		gameObject.SetActive(true);
	}
}
