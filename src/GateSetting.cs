/*
 * In-game pause menu. Awake places it, and Start finds its buttons by fixed child paths, syncs the
 * music and sound toggles with PlaySoundManager, then wires the clicks. Continue and the back key
 * tween the menu out and destroy its parent after 0.3 s. Reset waits 0.5 s, calls
 * FuzzyScript.PowerReady, then destroys the parent. Exit clears temporary props and switches to
 * the hall screen. Each sound toggle changes PlaySoundManager and then redraws from its state.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using NorberoEngine;

/** 游戏内设置UI**/
public class GateSetting : MonoBehaviour
{
    private static GateSetting _instance;
    public static GateSetting Instance
    {
        get
        {
            if ((object)_instance == null)
            {
                _instance = new GateSetting();
            }
            return _instance;
        }
    }

    public GameObject Join;

    private LevelPointController mLevel;

    private bool isPlayMusic;//音乐播放
    private bool isPlayMusicEffect;//音效播放

    #region 声音按钮

    /** 开始时的声音图片**/
    private string musicOpen = "zt_anniu_02";
    /** 关闭时的声音图片**/
    private string musicClose = "zt_anniu_01";

    #endregion

    #region UI组件
    Transform myTrans;

    /** 重玩**/
    GameObject resetBtn;
    /** 继续**/
    GameObject contiBtn;
    /** 退出**/
    GameObject exitBtn;
    /** 音乐**/
    GameObject musicBtn;
    /** 声音**/
    GameObject audioBtn;
    /** 叉号**/
    GameObject closeBtn;
    /** 退出游戏**/
    GameObject gameExitBtn;
    /** 音乐icon**/
    GameObject musicBtnSprite;
    /** 声音icon**/
    GameObject audioBtnSprite;
    #endregion

    private static UIEventListener.VoidDelegate hd;
    void Awake()
    {
        // Awake runs before Start, so myTrans is ready when Start looks up children.
        myTrans = this.transform;
        myTrans.gameObject.SetActive(true);
        myTrans.localPosition = new Vector3(680, 0, 0);
    }
    /// <summary>
    /// 绘制设置面板
    /// </summary>
    public void DrawSettingUI()
    {
        // GameObject.Find only sees active objects, so an inactive GateSet counts as absent and a
        // new one is created. An existing active one is reused and its tween is started with
        // false.
        if (!GameObject.Find("GateSet"))
        {
            GameObject go = CreateObj.Instance.CreateObjByString(GameObject.Find("UIGameIn/Root").transform, "Prefabs/GateSet/GateSet");
            go.name = "GateSet";
        }
        else
        {
            GameObject.Find("GateSet").GetComponent<TweenPosTool>().StartTween(false);
        }
    }

    void Start()
    {
        // Find returns null when ButPause(Clone) is absent, and reading .gameObject then throws,
        // stopping Start before any handlers are wired.
        closeBtn = GameObject.Find("GameMainCamera/ButPause(Clone)/Button-Close").gameObject;

        // These paths must match the prefab hierarchy; a missing child makes FindChild return null
        // and the .gameObject access throws.
        resetBtn = myTrans.FindChild("List/2ResetBtn").gameObject;
        contiBtn = myTrans.FindChild("List/1continueBtn").gameObject;
        exitBtn = myTrans.FindChild("List/3QuitBtn").gameObject;
        musicBtn = myTrans.FindChild("List/4MusicBtn").gameObject;
        audioBtn = myTrans.FindChild("List/5AudioBtn").gameObject;
        musicBtnSprite = myTrans.FindChild("List/4MusicBtn/Sprite").gameObject;
        audioBtnSprite = myTrans.FindChild("List/5AudioBtn/Sprite").gameObject;

        // Labels are synced before the handlers are attached, so the menu opens showing the
        // current state.
        MusicCtroInitialize();

        BtnEvent();
    }

    public void CloseUI()
    {
        GetComponent<TweenPosTool>().StartTween(true);

        // The 0.3 s delay lets the close tween play. Only this object is destroyed, whereas
        // ClosePauseUI destroys the parent.
        Destroy(gameObject, 0.3f);

        GameObject bgGray = GameObject.Find("GameBgUICenter(Clone)/BgGray").gameObject;

        bgGray.GetComponent<UISprite>().enabled = false;
    }

    void OnEnable()
    {
        // While this menu is enabled, the back key closes it; OnDisable resets the shared handler
        // to null.
        AndroidBackKey.Instance.ClickBackKey = ClosePauseUI;
    }

    void OnDisable()
    {
        AndroidBackKey.Instance.ClickBackKey = null;
    }

    public void ClosePauseUI()
    {
        GetComponent<TweenPosTool>().StartTween(true);

        GameObject m_gameobjparent = this.gameObject.transform.parent.gameObject;

        Destroy(m_gameobjparent, 0.3F);
    }
    /// <summary>
    /// Reset passes 0.5, so PowerReady runs 0.5 s after the click and the parent is gone about 0.3
    /// s later.
    /// </summary>
    IEnumerator DestroyGame(float _t)
    {
        yield return new WaitForSeconds(_t);
        FuzzyScript.instance.PowerReady();
        GameObject m_gameobjparent = this.gameObject.transform.parent.gameObject;
        Destroy(m_gameobjparent, 0.3F);
    }

    #region 事件注册
    void BtnEvent()
    {
        UIEventListener.Get(closeBtn).onClick = delegate(GameObject go)
        {
            return;
        };

        UIEventListener.Get(resetBtn).onClick = delegate(GameObject go)
        {

            GetComponent<TweenPosTool>().StartTween(true);
            StartCoroutine(DestroyGame(0.5f));
            //重玩
        };

        UIEventListener.Get(contiBtn).onClick = delegate(GameObject go)
        {
            myTrans.GetComponent<TweenPosTool>().StartTween(true);
            GameObject m_gameobjparent = this.gameObject.transform.parent.gameObject;

            Destroy(m_gameobjparent, 0.3F);
            //继续

        };

        UIEventListener.Get(exitBtn).onClick = delegate(GameObject go)
        {

            // Temporary props are cleared before the screen change starts.
            PlayerPropMgr.Instance.ClearTempProp();

            //退出
            ScreenManager.Instance.ChangeScreen(this, "GAMEHALL", "LOADING", null);
        };

        UIEventListener.Get(musicBtn).onClick = delegate(GameObject go)
        {
            // SceneVolStop is true when music is stopped, so the flag becomes true exactly when
            // the branch below resumes music.
            SystemSetting.isPlayMusic = PlaySoundManager.Instance.SceneVolStop;
            if (SystemSetting.isPlayMusic)
            {
                PlaySoundManager.Instance.ResumeSceneVolume();
                go.transform.GetComponentInChildren<UILabel>().text = "音乐开启";
                go.transform.GetComponent<UISprite>().spriteName = musicOpen;
            }
            else
            {
                PlaySoundManager.Instance.PauseSceneVolume();
                go.transform.GetComponentInChildren<UILabel>().text = "音乐关闭";
                go.transform.GetComponent<UISprite>().spriteName = musicClose;
            }
            // Redraws the child icons from the manager's state; the lines above set the button's
            // own sprite.
            MusicCtroInitialize();
        };

        UIEventListener.Get(audioBtn).onClick = delegate(GameObject go)
        {
            // The branch below follows SoundVolStop, not this flag.
            SystemSetting.isPlayMusicEffect = !SystemSetting.isPlayMusicEffect;
            if (!PlaySoundManager.Instance.SoundVolStop)
            {
                PlaySoundManager.Instance.PauseSoundVolume();
                go.transform.GetComponentInChildren<UILabel>().text = "音效开启";
                go.transform.GetComponent<UISprite>().spriteName = musicClose;
            }
            else
            {
                PlaySoundManager.Instance.ResumeSoundVolume();
                go.transform.GetComponentInChildren<UILabel>().text = "音效关闭";
                go.transform.GetComponent<UISprite>().spriteName = musicOpen;
            }
            MusicCtroInitialize();
        };

    }
    #endregion
    IEnumerator lastTime()
    {
        yield return new WaitForSeconds(800);
    }

    /// <summary>
    /// Label and child icon for each toggle come only from PlaySoundManager's stopped flags, not
    /// from the SystemSetting statics.
    /// </summary>
    void MusicCtroInitialize()
    {
        if (!PlaySoundManager.Instance.SceneVolStop)
        {
            musicBtn.GetComponentInChildren<UILabel>().text = "音乐开启";
            musicBtnSprite.GetComponent<UISprite>().spriteName = "zt_ditu_04";
        }
        else
        {
            musicBtn.GetComponentInChildren<UILabel>().text = "音乐关闭";
            musicBtnSprite.GetComponent<UISprite>().spriteName = "zt_ditu_06";
        }

        if (!PlaySoundManager.Instance.SoundVolStop)
        {
            audioBtn.GetComponentInChildren<UILabel>().text = "音效开启";
            audioBtnSprite.GetComponent<UISprite>().spriteName = "zt_ditu_05";
        }
        else
        {
            audioBtn.GetComponentInChildren<UILabel>().text = "音效关闭";
            audioBtnSprite.GetComponent<UISprite>().spriteName = "zt_ditu_07";
        }
    }
}
