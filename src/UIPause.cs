/*
 * Freezes game time while the pause panel is enabled and restores it on disable. It also offers a
 * scene-sound toggle and an exit to the game hall.
 */
using UnityEngine;

public class UIPause : MonoBehaviour {
	
	void OnEnable()
    {
		//Pause
		Time.timeScale = 0;
		// Shows the sound state that is current when the panel opens.
		UISound.text = (!NorberoEngine.Singleton<PlaySoundManager>.
			Instance.SceneVolStop? "声音:开" : "声音:关");
    }
	
   //Resume
	void OnDisable()
	{
		Time.timeScale = 1;
	}
	//Sound Control
	public  UILabel  UISound;
	
	public void SoundToggle()
	{

		if(NorberoEngine.Singleton<PlaySoundManager>.Instance.SceneVolStop)
		{
			NorberoEngine.Singleton<PlaySoundManager>.Instance.ResumeSceneVolume();
		}
		else
		{
			NorberoEngine.Singleton<PlaySoundManager>.Instance.PauseSceneVolume();
		}
        // Re-reads SceneVolStop after toggling, so the label matches the new state.
        UISound.text = (!NorberoEngine.Singleton<PlaySoundManager>.
                        Instance.SceneVolStop? "声音:开" : "声音:关");
	}
	
	public UIPanel Dark_BG;
	
	
	public void EXIT()
	{
	    ScreenManager.Instance.ChangeScreen(this, "GAMEHALL", "LOADING", null);
		// Time.timeScale is global and persists across screens, so it is reset here. The next
		// screen would otherwise start frozen.
		Time.timeScale = 1;
        //Clear Guide
        TeachingManger.Instance.ExitGame();
	}
	
	
	public  void Close()
	{
		gameObject.SetActive(false);
		Dark_BG.gameObject.SetActive(false);
	}
	
	public  void Active()
	{
		gameObject.SetActive(true);
		Dark_BG.gameObject.SetActive(true);
	}
	
}
