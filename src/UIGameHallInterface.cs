using UnityEngine;

/// <summary>
/// The hall's interface root.
/// </summary>
public class UIGameHallInterface : BaseUIInterface {
	public static UIGameHallInterface instance;

	public GameObject RechargeWindow;

	void Awake(){
		instance = this;
	}
}
