using UnityEngine;

/// <summary>
/// The player's bottles, stamina and diamonds, kept in PlayerPrefs so they outlast a restart.
/// A new player has full stamina, no bottles and no diamonds.
/// </summary>
public class PlayerInfo {
	private static PlayerInfo instance;

	public static PlayerInfo GetInstence(){
		if (instance == null)
			instance = new PlayerInfo();
		return instance;
	}

	/// <summary>
	/// Count of the bottle kind, a PlayerItemType value.
	/// </summary>
	public int GetPlayerItems(int type){
		return PlayerPrefs.GetInt("PlayerItem" + type, 0);
	}

	public void SavePlayerItemsInfo(int type, int count){
		PlayerPrefs.SetInt("PlayerItem" + type, count);
	}

	public int GetPower(){
		return PlayerPrefs.GetInt("Power", Power.MaxPower);
	}

	/// <summary>
	/// A negative value spends stamina. Stamina never rises above Power.MaxPower: points past it are
	/// lost, which is why BuyStrength refuses a bottle at full stamina.
	/// </summary>
	public void AddPlayerPower(int power){
		PlayerPrefs.SetInt("Power", System.Math.Min(GetPower() + power, Power.MaxPower));
	}

	/// <summary>
	/// Diamonds (元宝).
	/// </summary>
	public int GetCurrency(){
		return PlayerPrefs.GetInt("Currency", 0);
	}

	public void SavePlayerCurrency(int currency){
		PlayerPrefs.SetInt("Currency", currency);
	}
}
