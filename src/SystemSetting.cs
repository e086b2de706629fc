/*
 * Hall settings panel for music and sound effects. Start finds the two toggles by child path,
 * redraws their labels and icons from PlaySoundManager, and attaches the clicks. Each click reads
 * that channel's stopped state, plays the panel-hide sound, pauses or resumes the channel, then
 * redraws. The static flags are shared with GateSetting, which also writes isPlayMusic and
 * isPlayMusicEffect.
 */
using UnityEngine;
using NorberoEngine;

public class SystemSetting : MonoBehaviour {

    /// <summary>
    /// Each click sets these to the channel's stopped state from before that click, so true
    /// afterwards means the channel was just resumed.
    /// </summary>
    public static bool isPlayMusic = true;//音乐播放
    public static bool isPlayMusicEffect = true;//音效播放
	#region UI组件
	Transform tf;
	/** 音乐**/
	GameObject musicBtn;
	/** 声音**/
	GameObject audioBtn;
	/** 音乐icon**/
	GameObject musicBtnSprite;
	/** 声音icon**/
	GameObject audioBtnSprite;
	#endregion
	
	#region 声音按钮
	/** 开始时的声音图片**/
	private string musicOpen = "zt_anniu_02";
	/** 关闭时的声音图片**/
	private string musicClose = "zt_anniu_01";
	#endregion
	
	void Start() {
		
		tf = transform;
		
		musicBtn = tf.FindChild("List/4MusicBtn").gameObject;
		audioBtn = tf.FindChild("List/5AudioBtn").gameObject;
		
		musicBtnSprite = tf.FindChild("List/4MusicBtn/Sprite").gameObject;
		audioBtnSprite = tf.FindChild("List/5AudioBtn/Sprite").gameObject;
		
		MusicCtroInitialize();
		
		BtnEvent();
	}
	
	void MusicCtroInitialize() {
		if (!PlaySoundManager.Instance.SceneVolStop) {
			musicBtn.GetComponentInChildren<UILabel>().text = "音乐开启";
			musicBtnSprite.GetComponent<UISprite>().spriteName = "zt_ditu_04";
		}else {
			musicBtn.GetComponentInChildren<UILabel>().text = "音乐关闭";
			musicBtnSprite.GetComponent<UISprite>().spriteName = "zt_ditu_06";
		}
		
		if (!PlaySoundManager.Instance.SoundVolStop) {
			audioBtn.GetComponentInChildren<UILabel>().text = "音效开启";
			audioBtnSprite.GetComponent<UISprite>().spriteName = "zt_ditu_05";
		}else {
			audioBtn.GetComponentInChildren<UILabel>().text = "音效关闭";
			audioBtnSprite.GetComponent<UISprite>().spriteName = "zt_ditu_07";
		}
	}
	
	#region 事件注册
	void BtnEvent() {
		
		UIEventListener.Get(musicBtn).onClick = delegate(GameObject go) {
			// Example: while music plays, SceneVolStop is false, so the flag is false and music
			// pauses. On the next click SceneVolStop is true, so music resumes.
			isPlayMusic = PlaySoundManager.Instance.SceneVolStop;
			if (!isPlayMusic) {
				// The click sound is requested before the channel is paused or resumed.
				PlaySoundManager.Instance.PlayPanelHideSound();
				PlaySoundManager.Instance.PauseSceneVolume();
				go.transform.GetComponentInChildren<UILabel>().text = "音乐关闭";
                go.transform.GetComponent<UISprite>().spriteName = musicClose;
			}else {
				PlaySoundManager.Instance.PlayPanelHideSound();
				PlaySoundManager.Instance.ResumeSceneVolume();
				go.transform.GetComponentInChildren<UILabel>().text = "音乐开启";
                go.transform.GetComponent<UISprite>().spriteName = musicOpen;
			}
			// Redrawing from the manager keeps the label and child icon matching the actual state
			// after the toggle.
			MusicCtroInitialize();
		};

		UIEventListener.Get(audioBtn).onClick = delegate(GameObject go) {
            // Same pattern as the music toggle, driven by SoundVolStop.
            isPlayMusicEffect = PlaySoundManager.Instance.SoundVolStop;
			if (!isPlayMusicEffect) {
				PlaySoundManager.Instance.PlayPanelHideSound();
				PlaySoundManager.Instance.PauseSoundVolume();
				go.transform.GetComponentInChildren<UILabel>().text = "音效关闭";
                go.transform.GetComponent<UISprite>().spriteName = musicClose;
			}else {
				PlaySoundManager.Instance.PlayPanelHideSound();
				PlaySoundManager.Instance.ResumeSoundVolume();
				go.transform.GetComponentInChildren<UILabel>().text = "音效开启";
                go.transform.GetComponent<UISprite>().spriteName = musicOpen;
			}
			MusicCtroInitialize();
		};
		
	}
	#endregion
	
}
