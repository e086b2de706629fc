using UnityEngine;
using NorberoEngine;

/// <summary>
/// Scene music and sound effects. Playing is the device's part: here an effect is the log line
/// "[sound] play &lt;name&gt;" and the music's state is SceneMusicOn. The player's mute choices,
/// SceneVolStop and SoundVolStop, are kept in PlayerPrefs.
/// </summary>
public class PlaySoundManager : Singleton<PlaySoundManager> {

	public bool SceneVolStop { get; private set; }
	public bool SoundVolStop { get; private set; }

	/// <summary>
	/// Set while a panel whose sound row has StopSceneSound 1 holds the music; CheckSceneSound lets it go.
	/// </summary>
	private bool scenePaused;

	/// <summary>
	/// The scene music is sounding: neither muted by the player nor held by a panel.
	/// </summary>
	public bool SceneMusicOn {
		get { return !SceneVolStop && !scenePaused; }
	}

	public PlaySoundManager(){
		SceneVolStop = PlayerPrefs.GetInt("SceneVolStop", 0) == 1;
		SoundVolStop = PlayerPrefs.GetInt("SoundVolStop", 0) == 1;
	}

	public void StopSceneVolume(){
		SetSceneVolStop(true);
	}

	public void PauseSceneVolume(){
		SetSceneVolStop(true);
	}

	public void ResumeSceneVolume(){
		scenePaused = false;
		SetSceneVolStop(false);
	}

	public void PauseSoundVolume(){
		SetSoundVolStop(true);
	}

	public void ResumeSoundVolume(){
		SetSoundVolStop(false);
	}

	public void PlayPanelActiveSound(){
		Play("PanelActive");
	}

	public void PlayPanelHideSound(){
		Play("PanelHide");
	}

	public void PlayTipSound(){
		Play("Tip");
	}

	public void PlayButtonSound(){
		Play("Button");
	}

	/// <summary>
	/// Plays the sound table's row soundId for obj. A row with StopSceneSound 1 also holds the scene
	/// music, leaving SceneVolStop as it is, until obj is disabled (CheckSceneSound).
	/// </summary>
	public void PlaySound(GameObject obj, int soundId){
		ModelSound model = Singleton<DataManager>.Instance.GetModel<ModelSound>(DataTableDefine.TABLE_SOUND_ASSET, soundId);
		if (model.StopSceneSound == 1) {
			scenePaused = true;
			obj.AddComponent<CheckSceneSound>().SetModel(model);
			LogSceneMusic();
		}
		Play(soundId.ToString());
	}

	private void Play(string sound){
		if (!SoundVolStop)
			Debug.Log("[sound] play " + sound);
	}

	private void SetSceneVolStop(bool stop){
		SceneVolStop = stop;
		PlayerPrefs.SetInt("SceneVolStop", stop ? 1 : 0);
		LogSceneMusic();
	}

	private void SetSoundVolStop(bool stop){
		SoundVolStop = stop;
		PlayerPrefs.SetInt("SoundVolStop", stop ? 1 : 0);
		Debug.Log("[sound] effects " + (stop ? "off" : "on"));
	}

	private void LogSceneMusic(){
		Debug.Log("[sound] scene music " + (SceneMusicOn ? "on" : "off"));
	}
}
