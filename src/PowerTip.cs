using UnityEngine;

/// <summary>
/// Tip on the level ready dialog, shown while stamina is below the 5 a level costs.
/// </summary>
public class PowerTip : MonoBehaviour {

	public void UpdateIcon(){
		gameObject.SetActive(PlayerInfo.GetInstence().GetPower() < 5);
	}
}
