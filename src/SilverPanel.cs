using UnityEngine;

/// <summary>
/// Shows the player's silver ingots (元宝, PlayerInfo's currency).
/// </summary>
public class SilverPanel : MonoBehaviour {
	public UILabel SilverLabel;

	public void SilverInit(){
		SilverLabel.text = PlayerInfo.GetInstence().GetCurrency().ToString();
	}
}
