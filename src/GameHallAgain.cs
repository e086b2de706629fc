/// <summary>
/// Stamina state shared by the hall and the game scene.
/// </summary>
public class GameHallAgain {
	private static GameHallAgain instance;

	/// <summary>
	/// The stamina time text for the game scene's stamina panel; StrengIcon keeps it while in the hall.
	/// </summary>
	public static string GameScencePower = string.Empty;

	public static GameHallAgain GetInstance(){
		if (instance == null)
			instance = new GameHallAgain();
		return instance;
	}

	/// <summary>
	/// Stamina is at its maximum.
	/// </summary>
	public bool FULL {
		get { return PlayerInfo.GetInstence().GetPower() >= Power.MaxPower; }
	}
}
