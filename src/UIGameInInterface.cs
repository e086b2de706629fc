using UnityEngine;

/// <summary>
/// The game scene's interface root.
/// </summary>
public class UIGameInInterface : BaseUIInterface {
	private static UIGameInInterface instance;

	public GameObject Recharge;

	void Awake(){
		instance = this;
	}

	public static UIGameInInterface GetInstance(){
		return instance;
	}
}
