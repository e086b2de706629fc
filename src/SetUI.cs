/*
 * Settings menu buttons. Help and about open the same notice through
 * GameHallSceneCtrl.LoadSetNotice and differ only in aboutOrHelp, which is true for help. Exit and
 * more games call the platform channel manager.
 */
using UnityEngine;

public class SetUI : MonoBehaviour {

	public static SetUI Instance;

	public bool aboutOrHelp;

	public GameObject moreGame;

	void Start () 
	{
		// Instance stays null until Start has run.
		Instance = this;

		aboutOrHelp = false;

		moreGame.SetActive(false);
	}

	/**<summary>游戏帮助**/
	public void GameHelp()
	{
		Debug.Log("GameHelp");
		aboutOrHelp = true;
		GameHallSceneCtrl.Instance.LoadSetNotice();
	}

	/**<summary>游戏关于**/
	public void GameAbout()
	{
		Debug.Log("GameAbout");

		aboutOrHelp = false;

		GameHallSceneCtrl.Instance.LoadSetNotice();
	}
	
	/**<summary>退出游戏**/
	public void GameExit()
	{
		Debug.Log("GameExit");

		NorberoEngine.Singleton<PlatformChannelMrg>.Instance.Exit();
	}

	/**<summary>更多游戏**/
	public void GameMore()
	{
		Debug.Log("GameMore");

		NorberoEngine.Singleton<PlatformChannelMrg>.Instance.MoreGame();
	}
}
