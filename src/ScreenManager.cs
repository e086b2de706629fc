using UnityEngine;
using NorberoEngine;

/// <summary>
/// Moves between the game's screens, each one a scene.
/// </summary>
public class ScreenManager : Singleton<ScreenManager> {

	public GameScreen CurrScreen = new GameScreen();

	/// <summary>
	/// Loads the scene of screen ("GAMEHALL" is GameHall) at the end of this frame. No loading
	/// screen is shown here; callback, if any, runs once the load is asked for.
	/// </summary>
	public void ChangeScreen(MonoBehaviour owner, string screen, string loading, CallBack.Callback callback){
		Application.LoadLevel(screen == "GAMEHALL" ? "GameHall" : screen);
		if (callback != null)
			callback();
	}
}
