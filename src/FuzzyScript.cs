using UnityEngine;

/// <summary>
/// The game scene's blurred backdrop behind its dialogs.
/// </summary>
public class FuzzyScript : MonoBehaviour {
	public static FuzzyScript instance;

	void Awake(){
		instance = this;
	}

	/// <summary>
	/// Before a level is played again: opens the stamina panel marked to start the level
	/// (LevelDialogManager.PowerSign), which offers the start once there is stamina for it.
	/// </summary>
	public void PowerReady(){
		LevelDialogManager.PowerSign = 1;
		GameHallSceneCtrl.Instance.OpenStreng();
	}
}
