using UnityEngine;
using NorberoEngine;

/// <summary>
/// The player's gold, kept in PlayerPrefs; a new player has 100.
/// </summary>
public class PlayerPropMgr : Singleton<PlayerPropMgr> {

	public int Gold {
		get { return PlayerPrefs.GetInt("Gold", 100); }
		set { PlayerPrefs.SetInt("Gold", value); }
	}

	/// <summary>
	/// Leaving a round drops the props bought for it (they last one round); the round itself is
	/// not in this code, so only the leaving is recorded.
	/// </summary>
	public void ClearTempProp(){
		Debug.Log("[prop] temporary props cleared");
	}
}
