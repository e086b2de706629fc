using UnityEngine;

/// <summary>
/// Shows the stars the player has won; the levels that give them are not in this code.
/// </summary>
public class GetStar : MonoBehaviour {
	public UILabel StarLabel;

	public void Init(){
		StarLabel.text = PlayerPrefs.GetInt("Star", 0).ToString();
	}
}
