using UnityEngine;

/// <summary>
/// On the level ready dialog: the player's stamina as a number, and the tip for too little of it.
/// </summary>
public class TextToNum : MonoBehaviour {
	public UILabel PowerNum;
	public PowerTip tip;

	public void UpdatePic(){
		PowerNum.text = PlayerInfo.GetInstence().GetPower().ToString();
	}
}
