using UnityEngine;

/// <summary>
/// Shows the player's gold.
/// </summary>
public class GoldPanel : MonoBehaviour {
	public UILabel GoldLabel;

	public void InitGold(){
		GoldLabel.text = PlayerPropMgr.Instance.Gold.ToString();
	}
}
