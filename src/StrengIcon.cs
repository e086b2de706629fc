using System;
using UnityEngine;

/// <summary>
/// Hall stamina widget: below the maximum one point comes back every five minutes (game time);
/// StrengthTime shows the wait for it as HH:MM:SS, or "FULL".
/// </summary>
public class StrengIcon : MonoBehaviour {
	public UILabel StrengthTime;
	public UILabel StrengthValue;

	private const float PointTime = 300f;
	private float wait = PointTime;

	void Update(){
		PlayerInfo info = PlayerInfo.GetInstence();
		if (GameHallAgain.GetInstance().FULL) {
			wait = PointTime;
			StrengthTime.text = "FULL";
		} else {
			wait -= Time.deltaTime;
			if (wait <= 0f) {
				info.AddPlayerPower(1);
				wait += PointTime;
			}
			// 300 seconds shows "00:05:00".
			StrengthTime.text = TimeSpan.FromSeconds(Mathf.CeilToInt(wait)).ToString();
		}
		StrengthValue.text = info.GetPower().ToString();
		GameHallAgain.GameScencePower = StrengthTime.text;
	}
}
