/*
 * Builds, positions and caches the UI prefabs of the game hall, and some dialogs also used in the
 * scene named "GameScene", through one MonoBehaviour reached by a static Instance. Start takes
 * uiRoot from the object named "Camera", stores itself as the static instance, then creates the
 * hall widgets in a set order and sets the camera's starting drag position. Most Load, Get and
 * Open methods create a prefab through the CreateObj singleton on first call, keep it in a field,
 * and reuse it while Unity still treats that object as alive. Many methods check the loaded scene
 * name to choose between the main camera and uiRoot as parent, and several of them overwrite
 * uiRoot itself, which changes where later dialogs are created.
 */
using UnityEngine;

/// <summary>
/// 游戏大厅
/// </summary>
public class GameHallSceneCtrl : MonoBehaviour
{ 
    /// <summary>
    /// Horizontal local offset for widgets parented under UiLeft; the left column stacks at y 560,
    /// 414, 268 and 122, each 146 units apart.
    /// </summary>
    private const int UILeftX = 45;//左边ui的偏离位置
    /// <summary>
    /// Mirror of UILeftX for widgets under UiRight; the right column uses y 560, 414, 267, 118, -41
    /// and -550.
    /// </summary>
    private const int UIRightX = -45;//右边边ui的偏离位置
    public delegate void RefreshMoney();
    /// <summary>
    /// Static, so subscribers stay attached across scene loads until they remove themselves;
    /// RefreshUIMoney is the only raiser shown.
    /// </summary>
    public static event RefreshMoney OnRefreshMoney;
    /// <summary>
    /// Assigned in Start and never cleared, so Instance returns null until the first Start runs and
    /// afterwards points at the most recent instance, even if it has been destroyed.
    /// </summary>
    private static GameHallSceneCtrl ctrl;
    public static GameHallSceneCtrl Instance
    {
        get
        {
            return ctrl;
        }
    }

    #region ui展示

    GameObject m_gMenuBtn;//菜单按钮
    public GameObject m_gLevels;//选择关卡界面
    public GameObject m_gLevelRead;//开始前的提示
    public GameObject m_gStar;//得星显示
    GameObject m_gGold;//金星显示
    GameObject m_gSilver;// 银星显示
    GameObject m_gStreng;//体力界面
    GameObject m_gBuyGold;//购买金星周星
    GameObject m_gLackGold;//金星不足
    GameObject m_gStrengFull;//体力满显示
    GameObject m_gPrize;//抽奖界面
    GameObject WXshare;
    GameObject signUI;
    GameObject JoinNetTip;
    GameObject GameIngUI;
    GameObject pauseUI;
    GameObject bottleUI;
    GameObject winUI;
    GameObject systemSetUI;
    GameObject grayBgUI;
    GameObject repeatSign;
    GameObject WinCondition;
    GameObject ReplevinNoMoneyUI;
    GameObject ReplevinRepeaUI;
    GameObject FreshBigRandomTipUI;
    GameObject GrayBgGamingUI;
    GameObject signSuccessUI;
    GameObject lotteryTip;
    GameObject lotteryPanel;
    GameObject m_IconStreng;
    GameObject levelLockUI;
    GameObject RMBPayUI;
    GameObject StarRewardsUI;
    GameObject BuyGoldUI;
    GameObject setNotice;
    public GameObject m_shopBtn;
    public GameObject m_shopList;
    public GameObject singBut;
    public GameObject silverEff;
    public GameObject ActivitiesBtnn;

    public Transform uiRoot;
    public Transform uiRootPanel;
    public Transform uiGameBG;
    public Transform UiLeft;
    public Transform UiRight;


    //购买套装
    public GameObject BuySuitUIObj;
    public GameObject BuySuitUIObjTow;
    public GameObject BuySultObj;

    public GameObject GamblingUI;
    public GameObject GamblingBtn;

    GameObject HallHead;
    #endregion

    #region unity游戏命令

    void OnEnable()
    {

    }

    void Start()
    {
        // Replaces any uiRoot set in the inspector; if no object named "Camera" exists, Find
        // returns null and this line throws.
        uiRoot = GameObject.Find("Camera").transform;
        MainGameManager.leveloffset = 0;
        // Unity writes the screenshot file named ShareImage.jpg asynchronously at the end of the
        // frame, not at this call.
        Application.CaptureScreenshot("ShareImage.jpg");
        // Set before LoadObj, so code run by the created widgets can already reach Instance.
        ctrl = this;
        LoadObj();
        LoadSignButton();//签到按钮
	LoadShopBtn();
        // Runs last, after LoadObj and the button loaders have added their children under uiRoot
        // and its panels.
        uiRoot.GetComponentInChildren<UILimitDrag>().SetInitCameraMove();
    }
    #endregion

    public void RefreshUIMoney()
    {
        // The null check avoids a NullReferenceException when no listener is subscribed.
        if (OnRefreshMoney != null)
            OnRefreshMoney();

    }

    public void OpenSetUI()
    {
    }

    #region 添加界面
    private void LoadObj()
    {
        // Positions: the result window hangs off the main camera, the level panel has no parent,
        // and the menu and prize buttons are placed under the side anchors.
        BuySultObj = NorberoEngine.Singleton<CreateObj>.Instance.CreateObjByString(Camera.main.transform, "Prefabs/MenuBtns/BuyResult");

        m_gLevels = NorberoEngine.Singleton<CreateObj>.Instance.CreateObjByString(null, "Prefabs/GameHall/UIGameHallPanel");
        m_gLevels.GetComponent<UIGameHall>().MainPaper.Init();
        m_gMenuBtn = NorberoEngine.Singleton<CreateObj>.Instance.CreateObjByString(UiLeft, "Prefabs/MenuBtns/MenuBtns");
        m_gMenuBtn.transform.localPosition = new Vector3(320, -620, 395);
        m_gPrize = NorberoEngine.Singleton<CreateObj>.Instance.CreateObjByString(UiRight, "Prefabs/GameHall/PrizeBtn");
        // This placement (z 395) differs from the fallback in GetPrize (y 261, z 100), which only
        // applies if this object no longer exists.
        m_gPrize.transform.localPosition = new Vector3(UIRightX, 267, 395);
        // The getters below check the fields again themselves; GetGoldObj and GetSilverObj also
        // re-run their panel init on every call, created or not.
        if (!m_IconStreng)
        {
            GetStrengIconObj();
        }
        if (!m_gStar)
        {
            GetStarObj();
        }
        if (!m_gGold)
        {
            GetGoldObj();
        }
        if (!m_gSilver)
        {
            GetSilverObj();
        }
        // Order matters only in the sense that UiLeft and UiRight must already be assigned, since
        // every side widget is parented to them.
        LoadActivityBtn();
        LoadGamblingBtn();
        LoadBuySuitUI();
    }
    #endregion
    /// <summary>
    /// Hides obj when the scene named "GameScene" is loaded, otherwise obj2; the hidden argument
    /// must not be null, the other one is not touched.
    /// </summary>
    public static void IsFuzz(GameObject obj, GameObject obj2)
    {
        if (Application.loadedLevelName == "GameScene")
        {
            obj.SetActive(false);
        }
        else
            obj2.SetActive(false);
    }

    public void TipWord()
    {
        // A new tip is created on every call; nothing keeps a reference to it.
        GameObject gObj = NorberoEngine.Singleton<CreateObj>.Instance.CreateObjByString(Camera.main.transform, "Prefabs/GameHall/WordTip");
        gObj.transform.localPosition = new Vector3(0, 0, 10);
    }
    public void LoadGamblingBtn()
    {
        GamblingBtn = NorberoEngine.Singleton<CreateObj>.Instance.CreateObjByString(UiLeft, "Prefabs/Gambling/GamblingButton");
        GamblingBtn.transform.localPosition = new Vector3(UILeftX, 122, 395);
        // Hooks the NGUI click of the first UIButton found in the button's children; calling this
        // twice adds a second button with its own handler.
        EventDelegate.Add(GamblingBtn.GetComponentInChildren<UIButton>().onClick, OpenGamblingUI);

        // PlayerPrefs stores no bool, so the int is converted: an absent key gives 1 and so true,
        // a stored 0 gives false, and any other number gives true.
        NorberoEngine.Singleton<GamblingManager>.Instance.IsFreeLuckDraw = System.Convert.ToBoolean(PlayerPrefs.GetInt("FreeTime", 1));
    }
    /// <summary>
    /// 加载活动按钮
    /// </summary>
    public void LoadActivityBtn()
    {
        GameObject obj = NorberoEngine.Singleton<CreateObj>.Instance.CreateObjByString(UiLeft, "Prefabs/Widgets/ActivitiesButton");
        obj.transform.localPosition = new Vector3(UILeftX, 268, 395);
        // Clicking opens a new activities panel each time through LaodActivitiesUI.
        EventDelegate.Add(obj.GetComponentInChildren<UIButton>().onClick, LaodActivitiesUI);
       
    }

    /// <summary>
    /// Unlike LoadActivityBtn, this loads a different prefab, sets no position and no click
    /// handler, and replaces ActivitiesBtnn on every call.
    /// </summary>
    public GameObject LoadActivityButton()
    {
        ActivitiesBtnn = NorberoEngine.Singleton<CreateObj>.Instance.CreateObjByString(UiLeft, "Prefabs/Widgets/ActivitiesBtnCom");
        return ActivitiesBtnn;
    }

    #region 购买套装界面
    /// <summary>
    /// 加载购买套装界面
    /// </summary>
    public void LoadBuySuitUI()
    {
        // Creates the suit purchase window hidden, so it is ready without showing; later calls do
        // nothing while it exists.
        if (!BuySuitUIObj)
        {
            BuySuitUIObj = NorberoEngine.Singleton<CreateObj>.Instance.CreateObjByString(Camera.main.transform, "Prefabs/suit/buy");
            BuySuitUIObj.transform.localPosition = new Vector3(0, 0, 10);
            BuySuitUIObj.SetActive(false);
        }
       
    }

    /// <summary>
    /// Unlike LoadBuySuitUI this creates the second window already active and returns it; an
    /// existing one is returned as it is, without being reactivated.
    /// </summary>
    public GameObject LoadBuySuitUITow()
    {
        if (!BuySuitUIObjTow)
        {
            BuySuitUIObjTow = NorberoEngine.Singleton<CreateObj>.Instance.CreateObjByString(Camera.main.transform, "Prefabs/suit/buy2");
            BuySuitUIObjTow.transform.localPosition = new Vector3(0, 0, 10);
            BuySuitUIObjTow.SetActive(true);
        }
        return BuySuitUIObjTow;
    }
    #endregion

    #region 银星
    /// <summary>
    /// 银星
    /// </summary>
    /// <returns>The silver object.</returns>
    public GameObject GetSilverObj()
    {
        // Created once; SilverInit runs on every call so the shown value is refreshed even when
        // the panel already exists.
        if (!m_gSilver)
        {
            m_gSilver = NorberoEngine.Singleton<CreateObj>.Instance.CreateObjByString(UiRight, "Prefabs/GameHall/SilverPanel");
            m_gSilver.transform.localPosition = new Vector3(UIRightX, 414, 390);
        }
        m_gSilver.GetComponent<SilverPanel>().SilverInit();
        return m_gSilver;
    }
    #endregion

    #region 金星
    /// <summary>
    /// 金星
    /// </summary>
    /// <returns>The gold object.</returns>
    public GameObject GetGoldObj()
    {
        // Same pattern as GetSilverObj: one creation, InitGold on every call.
        if (!m_gGold)
        {
            m_gGold = NorberoEngine.Singleton<CreateObj>.Instance.CreateObjByString(UiRight, "Prefabs/GameHall/GoldPanel");
            m_gGold.transform.localPosition = new Vector3(UIRightX, 560, 390);
        }
        m_gGold.GetComponent<GoldPanel>().InitGold();
        return m_gGold;
    }
    #endregion

    #region 抽奖
    /// <summary>
    /// 抽奖
    /// </summary>
    /// <returns>The prize.</returns>
    public GameObject GetPrize()
    {
        // Normally LoadObj has created m_gPrize already, so this branch only runs after that
        // object has been destroyed.
        if (!m_gPrize)
        {
            m_gPrize = NorberoEngine.Singleton<CreateObj>.Instance.CreateObjByString(UiRight, "Prefabs/GameHall/PrizeBtn");
            m_gPrize.transform.localPosition = new Vector3(UIRightX, 261, 100);
        }
        return m_gPrize;
    }
    #endregion

    #region 星星的界面
    /// <summary>
    /// 星星的界面
    /// </summary>
    /// <returns>The star object.</returns>
    public GameObject GetStarObj()
    {
        // Unlike the gold and silver getters, Init runs only on creation, so later calls return
        // the panel without refreshing it.
        if (!m_gStar)
        {
            m_gStar = NorberoEngine.Singleton<CreateObj>.Instance.CreateObjByString(UiLeft, "Prefabs/GameHall/GetStar");
            m_gStar.transform.localPosition = new Vector3(UILeftX, 414, 390);
            m_gStar.GetComponent<GetStar>().Init();
        }
        return m_gStar;
    }
    #endregion

    #region 体力
    /// <summary>
    /// Returns the existing icon unchanged; no init is called here.
    /// </summary>
    public GameObject GetStrengIconObj()
    {
        if (!m_IconStreng)
        {
            m_IconStreng = NorberoEngine.Singleton<CreateObj>.Instance.CreateObjByString(UiLeft, "Prefabs/GameHall/StrengIcon");
            m_IconStreng.transform.localPosition = new Vector3(UILeftX, 560, 390);
        }

        return m_IconStreng;
    }
    #endregion

    #region get关卡
    public GameObject GetReadLevelObj()
    {
        // Adding uiRoot's local position moves the dialog along with the root: a prefab at (0,0,0)
        // under a root at (0,-1280,0) ends at (0,-1280,0).
        if (!m_gLevelRead)
        {
            m_gLevelRead = NorberoEngine.Singleton<CreateObj>.Instance.CreateObjByString(uiRoot, "Prefabs/GameHall/Panel-levelReadyDialog");
            m_gLevelRead.transform.localPosition += uiRoot.transform.localPosition;
        }
        // UpdatePic and the icon update run on every call, and the tip is moved back to
        // (-100,-45,0) each time, so changes made elsewhere are overwritten.
        m_gLevelRead.GetComponent<TextToNum>().UpdatePic();
        m_gLevelRead.GetComponent<TextToNum>().tip.UpdateIcon();
        m_gLevelRead.GetComponent<TextToNum>().tip.transform.localPosition = new Vector3(-100f, -45f, 0f);
        // Returns the dialog in its current active state; OpenReadLevel does the same setup and
        // then shows it.
        return m_gLevelRead;
    }
    #endregion

    #region 打开开始前界面
    public void OpenReadLevel()
    {
        if (!m_gLevelRead)
        {
            m_gLevelRead = NorberoEngine.Singleton<CreateObj>.Instance.CreateObjByString(uiRoot, "Prefabs/GameHall/Panel-levelReadyDialog");
            m_gLevelRead.transform.localPosition += uiRoot.transform.localPosition;
        }
        m_gLevelRead.GetComponent<TextToNum>().UpdatePic();
        m_gLevelRead.GetComponent<TextToNum>().tip.UpdateIcon();
        m_gLevelRead.GetComponent<TextToNum>().tip.transform.localPosition = new Vector3(-100f, -45f, 0f);
        // Shows the dialog only after the picture and tip have been refreshed, so it never appears
        // with stale content from a previous level.
        m_gLevelRead.SetActive(true);
    }
    #endregion

    #region 打开体力
    public void OpenStreng()
    {

        if (!m_gStreng)
        {
            
            // In GameScene the panel goes under the main camera at z 400 and the method returns
            // before SetActive, so the newly created panel keeps the active state of its prefab;
            // later calls reach SetActive.
            if (Application.loadedLevelName == "GameScene")
            {
                m_gStreng = NorberoEngine.Singleton<CreateObj>.Instance.CreateObjByString(Camera.main.transform, "Prefabs/GameHall/PowerNew");
                m_gStreng.transform.localPosition = new Vector3(0, 0, 400);
                return;
            }
            else
            {
                m_gStreng = NorberoEngine.Singleton<CreateObj>.Instance.CreateObjByString(uiRoot, "Prefabs/GameHall/PowerNew");
                // Outside GameScene the panel is offset by uiRoot's position and then activated
                // below.
                m_gStreng.transform.localPosition += uiRoot.transform.localPosition;
            }

            
        }
        m_gStreng.SetActive(true);


    }
    #endregion

    #region 打开购买金星
    public GameObject OpenBuyGold()
    {
        if (!m_gBuyGold)
        {
            // Always created under uiRoot first; in GameScene it is then moved under the main
            // camera.
            m_gBuyGold = NorberoEngine.Singleton<CreateObj>.Instance.CreateObjByString(uiRoot, "Prefabs/MenuBtns/BuyGoldPanel");
            
            if (Application.loadedLevelName == "GameScene")
            {
                m_gBuyGold.transform.parent = Camera.main.transform;
                // Setting parent keeps the world position, so the local position and the scroll
                // view's position are set again afterwards for the camera space.
                m_gBuyGold.transform.localPosition = new Vector3(0, 1, 10);

                Transform tr = m_gBuyGold.transform.FindChild("BuyGoldScrollView");
                tr.transform.localPosition = new Vector3(0, 0, 0);
             
                m_gBuyGold.SetActive(true);
                // Returns early, so the z = 2 adjustment below applies only to the hall path.
                return m_gBuyGold;
            }
            else
            {
                m_gBuyGold.transform.localPosition += uiRoot.transform.localPosition;
            }
            var localPos = m_gBuyGold.transform.localPosition;
            // Only z is changed after the uiRoot offset, so x and y keep the root offset while
            // depth is fixed at 2.
            localPos.z = 2;
            m_gBuyGold.transform.localPosition = localPos;
        }
        m_gBuyGold.SetActive(true);
        return m_gBuyGold;
    }
    #endregion

    #region 打开抽奖
    public void OpenPrize()
    {
        // No cache: every call adds a new prize window under uiRoot.
        GameObject gObj = NorberoEngine.Singleton<CreateObj>.Instance.CreateObjByString(uiRoot, "Prefabs/Prize/Prize");

        gObj.transform.localPosition = new Vector3(-40, 175, 5);
    }
    #endregion

    #region 金星不足
    public void OpenLackGold()
    {
        if (!m_gLackGold)
        {
            if (Application.loadedLevelName == "GameScene")
            {
                // In GameScene the dialog is still parented to uiRoot but offset by the main
                // camera's local position instead, and it returns before SetActive on this first
                // creation.
                m_gLackGold = NorberoEngine.Singleton<CreateObj>.Instance.CreateObjByString(uiRoot, "Prefabs/MenuBtns/NotEnoughGoldDialog");
                m_gLackGold.transform.localPosition += Camera.main.transform.localPosition;
                return;
            }
            else
            {
                m_gLackGold = NorberoEngine.Singleton<CreateObj>.Instance.CreateObjByString(uiRoot, "Prefabs/MenuBtns/NotEnoughGoldDialog");
                // In the hall the dialog follows uiRoot's position and is shown by the SetActive
                // below.
                m_gLackGold.transform.localPosition += uiRoot.transform.localPosition;
            }
        }
        m_gLackGold.SetActive(true);
    }
    #endregion

    #region 商店按钮
    /// <summary>
    /// 商店按钮
    /// </summary>
    public void LoadShopBtn()
    {
        if (!m_shopBtn)
        {
            // Created once on the right anchor near the bottom (y -550); later calls only
            // reactivate it.
            m_shopBtn = NorberoEngine.Singleton<CreateObj>.Instance.CreateObjByString(UiRight, "Prefabs/MenuBtns/ShopButton");
            m_shopBtn.transform.localPosition = new Vector3(UIRightX, -550, 395);
        }
        m_shopBtn.SetActive(true);
    }
    #endregion

    /// <summary>
    /// 分享
    /// </summary>
    public void IsShare()
    {
        // A new view every call; in GameScene it is pushed to z -800, in the hall it sits at z 5.
        GameObject gObj = NorberoEngine.Singleton<CreateObj>.Instance.CreateObjByString(uiRoot, "Prefabs/SDKPrefabs/InviteFriendsView");

        if (Application.loadedLevelName == "GameScene")
        {
            gObj.transform.localPosition = new Vector3(0, 0, -800);

        }
        else
            gObj.transform.localPosition = new Vector3(0, 0, 5);
    }

    public void NoticeMain()
    {
        // Not cached, so repeated calls stack notices.
        GameObject gObj = NorberoEngine.Singleton<CreateObj>.Instance.CreateObjByString(uiRoot, "Prefabs/Notice/Notice");
        gObj.transform.localPosition = new Vector3(0, 0, 5);
    }

    public void InviteFriends()
    {
        // No cache or click handler here; each call adds another button at the same right-column
        // slot.
        GameObject gObj = NorberoEngine.Singleton<CreateObj>.Instance.CreateObjByString(UiRight, "Prefabs/SDKPrefabs/InviteFriends");
        gObj.transform.localPosition = new Vector3(UIRightX, -41, 395);
    }

    #region 商店打开按钮
    public void LoadShopList()
    {
        if (!m_shopList)
        {
         
            // Parented to the main camera at z 350 rather than to uiRoot, so its placement follows
            // the camera in either scene.
            m_shopList = NorberoEngine.Singleton<CreateObj>.Instance.CreateObjByString(Camera.main.transform, "Prefabs/MenuBtns/PanelShopList");
            m_shopList.transform.localPosition = new Vector3(0, 0, 350);
        }

        // The panel sound plays on every call, including when an existing list is only
        // reactivated.
        NorberoEngine.Singleton<PlaySoundManager>.Instance.PlayPanelActiveSound();
        m_shopList.SetActive(true);
    }
    #endregion

    public void BGsprite() {
        GameObject obj = NorberoEngine.Singleton<CreateObj>.Instance.CreateObjByString(uiRoot, "Prefabs/GameHall/PowerBgSprite");
        // Vector2.zero becomes (0,0,0), so the sprite sits at uiRoot's origin with z 0;
        // PowerBGsprite later finds it by name.
        obj.transform.localPosition = Vector2.zero;
 	}

    #region 签到按纽
    private void LoadSignButton()
    {
        // Called from Start rather than LoadObj, and not guarded, so each call replaces singBut
        // with a new button.
        singBut = NorberoEngine.Singleton<CreateObj>.Instance.CreateObjByString(UiRight, "Prefabs/SignPrefabs/SignButton");
        singBut.transform.localPosition = new Vector3(UIRightX, 118, 395);
    }
    #endregion

    #region 分享
    private void LoadWXshare()
    {
        // Every call creates a new share object and overwrites WXshare.
        WXshare = NorberoEngine.Singleton<CreateObj>.Instance.CreateObjByString(uiRoot, "Prefabs/SDKPrefabs/WXShare");
        WXshare.transform.localPosition = new Vector3(100, 0, 395);
    } 
    #endregion

    #region 签到ui
    public void LoadSignUI()
    {
        // A new sign-in panel each call; signUI only tracks the latest one.
        signUI = NorberoEngine.Singleton<CreateObj>.Instance.CreateObjByString(uiRoot, "Prefabs/SignPrefabs/SignUI31");
        signUI.transform.localPosition = new Vector3(0, 160f, 1);
    } 
    #endregion

    #region 提示联网

    /// <summary>
    /// The tip is created once and shared with LoadWx; every call moves it back to (0,100,40) and
    /// replaces its text with the word for wordId.
    /// </summary>
    public void LoadIsJoinNet(int wordId=2520)
    {
        if (JoinNetTip == null)
        {
            if (Application.loadedLevelName == "GameScene")
            {
                // This overwrites the field uiRoot, not a local, so every later method that
                // parents to uiRoot also uses the camera from here on.
                uiRoot = Camera.mainCamera.transform;
            }
            JoinNetTip = NorberoEngine.Singleton<CreateObj>.Instance.CreateObjByString(uiRoot, "Prefabs/SignPrefabs/JoinNetTip");
        }
        JoinNetTip.transform.localPosition = new Vector3(0, 100f, 40);
        string str = NorberoEngine.Singleton<WordTool>.Instance.GetWord(wordId);
        // Sets the text of the first UILabel found in the tip's children.
        JoinNetTip.GetComponentInChildren<UILabel>().text = str;
    } 
    #endregion

    #region 微信提醒
    /// <summary>
    /// Same object and steps as LoadIsJoinNet, differing only in the default word id, so the two
    /// calls overwrite each other's text.
    /// </summary>
    public void LoadWx(int wordId=2552)
    {
        if (JoinNetTip == null)
        {
            if (Application.loadedLevelName == "GameScene")
            {
                uiRoot = Camera.mainCamera.transform;
            }
            JoinNetTip = NorberoEngine.Singleton<CreateObj>.Instance.CreateObjByString(uiRoot, "Prefabs/SignPrefabs/JoinNetTip");
        }
        JoinNetTip.transform.localPosition = new Vector3(0, 100f, 40);
        string str = NorberoEngine.Singleton<WordTool>.Instance.GetWord(wordId);
        JoinNetTip.GetComponentInChildren<UILabel>().text = str;
    }

    #endregion
    public GameObject PaySuccess()
    {
        // Bypasses CreateObj and loads the prefab directly; setting parent keeps the world
        // position, which is then replaced by the local position below.
        GameObject gObj = (GameObject)Instantiate(Resources.Load("Prefabs/MenuBtns/PaySuccess"));
        gObj.transform.parent = Camera.main.transform;
        gObj.transform.localPosition = new Vector3(0, 220, 10);
        return gObj;
    }
    #region 道具上限
    public void PropLimit()
    {
        // No parent, position or reference is kept, so this class cannot find or close the created
        // object later.
        Instantiate(Resources.Load("Prefabs/GameHall/PropLimit"));
    }
    #endregion

    #region 体力满
    public void LoadStrengFull()
    {
        if (!m_gStrengFull)
        {
            m_gStrengFull = NorberoEngine.Singleton<CreateObj>.Instance.CreateObjByString(uiRoot, "Prefabs/GameHall/StrengFull");
        }
        // Position is reapplied on every call, but the panel is not reactivated if it was hidden.
        m_gStrengFull.transform.localPosition = new Vector3(0, 0, 40);
    } 
    #endregion

    #region 重签
    public void LoadRepeatSign()
    {
        if (!repeatSign)
        {
            repeatSign = NorberoEngine.Singleton<CreateObj>.Instance.CreateObjByString(uiRoot, "Prefabs/SignPrefabs/RepeatSignUI");
        }
        repeatSign.transform.localPosition = new Vector3(0, 0, 40);
        // Word 2524 is fixed here; the text is rewritten on every call, not only on creation.
        string str = NorberoEngine.Singleton<WordTool>.Instance.GetWord(2524);
        repeatSign.GetComponentInChildren<UILabel>().text = str;
    } 
    #endregion

    #region 游戏暂停界面
    public void LoadPauseUI()
    {
        if (!pauseUI)
        {
            // Created once under the main camera; if it was hidden elsewhere, later calls leave it
            // hidden.
            pauseUI = NorberoEngine.Singleton<CreateObj>.Instance.CreateObjByString(Camera.main.transform, "Prefabs/MainSceneUI/ButPause");
            pauseUI.transform.localPosition = new Vector3(0, 0, 200);
        }
    }
    #endregion

    #region  打开抽奖界面

    public void LoadOPENCJ()
    {
        if (Application.loadedLevelName == "GameScene")
        {
            // Like LoadIsJoinNet, this rewrites the uiRoot field for all later calls while in
            // GameScene.
            uiRoot = Camera.mainCamera.transform;
        }
        // Uncached; each call adds a panel and replaces lotteryPanel.
        lotteryPanel = NorberoEngine.Singleton<CreateObj>.Instance.CreateObjByString(uiRoot, "Prefabs/Gambling/Panel");
        lotteryPanel.transform.localPosition = new Vector3(0, 0, 300);
    } 
    #endregion
    #region 提示当游戏结束提示抽奖
    public void LoadTipCJ(int word)
    {
        // Text is set only when the tip is created, so later calls with a different word leave the
        // first text in place while the tip exists.
        if (lotteryTip == null)
        {
            if (Application.loadedLevelName == "GameScene")
            {
                uiRoot = Camera.mainCamera.transform;
            }
            lotteryTip = NorberoEngine.Singleton<CreateObj>.Instance.CreateObjByString(uiRoot, "Prefabs/SignPrefabs/JoinNetTip");
            lotteryTip.transform.localPosition = new Vector3(0, 100, 40);
            string str = NorberoEngine.Singleton<WordTool>.Instance.GetWord(word);
            lotteryTip.GetComponentInChildren<UILabel>().text = str;
        }
    } 
    #endregion

    public GameObject PowerBGsprite()
    {
        // Finds the sprite created by BGsprite only if it sits directly under an object named
        // Camera with Unity's default "(Clone)" name; GameObject.Find returns null otherwise or
        // when it is inactive.
        return GameObject.Find("Camera/PowerBgSprite(Clone)");
    } 

    public GameObject MainQuad()
    {
        // GameObject.Find skips inactive objects, so this returns null when the quad is hidden or
        // missing.
        return GameObject.Find("Camera/Quad");
    } 

    #region 游戏胜利界面
    public void LoadWinUI()
    {
        if (!winUI)
        {
            // Created with no parent, so the prefab's own transform decides where it appears.
            winUI = NorberoEngine.Singleton<CreateObj>.Instance.CreateObjByString(null, "Prefabs/MainSceneUI/WinUI");
        }
    } 
    #endregion

    #region 游戏失败界面
    public void LoadDefeatedUI()
    {
        // Uses the same winUI field as LoadWinUI, so while either result window exists, neither
        // method creates another.
        if (!winUI)
        {
            winUI = NorberoEngine.Singleton<CreateObj>.Instance.CreateObjByString(null, "Prefabs/MainSceneUI/DefeatedUI");
        }
    } 
    #endregion

    public void LoadSystemSetUI()
    {
        if (!systemSetUI)
        {
            systemSetUI = NorberoEngine.Singleton<CreateObj>.Instance.CreateObjByString(uiRoot, "Prefabs/SetUI/SystemSet");
            systemSetUI.transform.localPosition += uiRoot.transform.localPosition;
            // The rename removes the "(Clone)" style name, so other code can look it up as
            // SystemSetUI.
            systemSetUI.name = "SystemSetUI";
        }
    }


    public void LoadGrayBgUI()
    {
        if (!grayBgUI)
        {
            // Offset by uiRoot's position so the gray backdrop covers the same area as the dialogs
            // created under uiRoot.
            grayBgUI = NorberoEngine.Singleton<CreateObj>.Instance.CreateObjByString(uiRoot, "Prefabs/Common/GrayBg");
            grayBgUI.transform.localPosition += uiRoot.transform.localPosition;
        }
    }

    public void LoadGrayBgGamingUI()
    {
        if (!GrayBgGamingUI)
        {
            // Unlike LoadGrayBgUI, no offset is added, so it keeps the prefab's local position
            // under uiRoot.
            GrayBgGamingUI = NorberoEngine.Singleton<CreateObj>.Instance.CreateObjByString(uiRoot, "Prefabs/Common/GrayBgGaming");
        }
    }
    public void LoadWinCondition()
    {
        if (!WinCondition)
        {
            // No parent, like the result windows; created once and then left alone.
            WinCondition = NorberoEngine.Singleton<CreateObj>.Instance.CreateObjByString(null, "Prefabs/MainSceneUI/WinCondition");
        }
    }
    #region/*换一批*/
    public void LoadReplevinNoMoney()
    {
        if (!ReplevinNoMoneyUI)
        {
            // Uses the same prefab as OpenLackGold but its own field, so two copies of that dialog
            // can exist at once.
            ReplevinNoMoneyUI = NorberoEngine.Singleton<CreateObj>.Instance.CreateObjByString(uiRoot, "Prefabs/MenuBtns/NotEnoughGoldDialog");
            ReplevinNoMoneyUI.transform.localPosition += uiRoot.transform.localPosition;

        }
    }

    public void LoadReplevinRepeaUI()
    {
        if (!ReplevinRepeaUI)
        {
            // Created once and offset by uiRoot; later calls neither reposition nor reactivate it.
            ReplevinRepeaUI = NorberoEngine.Singleton<CreateObj>.Instance.CreateObjByString(uiRoot, "Prefabs/SignPrefabs/ReplevinRepeat");
            ReplevinRepeaUI.transform.localPosition += uiRoot.transform.localPosition;
        }
    }

    #endregion

    public void LoadFreshBigRandomTipUI()
    {
        // Created without parent and cached; no position is set.
        if (!FreshBigRandomTipUI)
            FreshBigRandomTipUI = NorberoEngine.Singleton<CreateObj>.Instance.CreateObjByString(null, "Prefabs/Common/FreshBigRandomTipUI");
        
    }
    public void LoadSignSuccessUI()
    {
        if (!signSuccessUI)
        {
            signSuccessUI = NorberoEngine.Singleton<CreateObj>.Instance.CreateObjByString(uiRoot, "Prefabs/SignPrefabs/SignSuccessUI");
            signSuccessUI.transform.localPosition = new Vector3(0, 100f, 40);
            // Word 2536 is applied only on creation, so later calls do not refresh the text.
            string str = NorberoEngine.Singleton<WordTool>.Instance.GetWord(2536);
            signSuccessUI.GetComponentInChildren<UILabel>().text = str;
        }
    }

    public GameObject LoadLevelLockUI()
    {
        if (!levelLockUI)
    
        {
            // Created under the main camera at z 10 and returned as it is, active or not.
            levelLockUI = NorberoEngine.Singleton<CreateObj>.Instance.CreateObjByString(Camera.main.transform, "Prefabs/GameHall/LockTipUI");
            levelLockUI.transform.localPosition = new Vector3(0, 0, 10);
        }

        return levelLockUI;
    }

    public void LoadRMBPayUI()
    {
        if (!RMBPayUI)
        {
            // Created once under the main camera at z 10; later calls do nothing while it exists.
            RMBPayUI = NorberoEngine.Singleton<CreateObj>.Instance.CreateObjByString(Camera.main.transform, "Prefabs/Common/RMBPay");
            RMBPayUI.transform.localPosition = new Vector3(0, 0, 10);
        }
    }

    #region 游戏打开大厅
    /// <summary>
    /// 游戏打开大厅
    /// </summary>
    public void OpenGamblingUI()
    {
        NorberoEngine.Singleton<PlaySoundManager>.Instance.PlayPanelActiveSound();
        // Writes through the static Instance rather than this, and creates a new panel on every
        // click, replacing GamblingUI each time.
        Instance.GamblingUI = NorberoEngine.Singleton<CreateObj>.Instance.CreateObjByString(Camera.main.transform, "Prefabs/Gambling/Panel");
        Instance.GamblingUI.transform.localPosition = new Vector3(0, 0, 300);
    }
    #endregion

    #region 星星奖励加载
    public void LoadStarRewardsUI()
    {
        NorberoEngine.Singleton<PlaySoundManager>.Instance.PlayPanelActiveSound();
        // The sound plays even when the rewards window already exists and nothing new is created.
        if (!StarRewardsUI)
        {
            StarRewardsUI = NorberoEngine.Singleton<CreateObj>.Instance.CreateObjByString(Camera.main.transform, "Prefabs/GameHall/StarRewards");
            StarRewardsUI.transform.localPosition = new Vector3(0, 0, 100);
        }
    }
    #endregion

    #region 活动界面打开
    public void LaodActivitiesUI()
    {
        NorberoEngine.Singleton<PlaySoundManager>.Instance.PlayPanelActiveSound();
       // Uncached, so each click of the activities button adds another panel at z 300.
       GameObject gObj= NorberoEngine.Singleton<CreateObj>.Instance.CreateObjByString(Camera.main.transform, "Prefabs/Widgets/Panel_Activities");
       gObj.transform.localPosition = new Vector3(0, 0, 300);
    }
    #endregion
    public GameObject HallHeadUI()
    {
        if (!HallHead)
        {
            HallHead = NorberoEngine.Singleton<CreateObj>.Instance.CreateObjByString(Camera.main.transform, "Prefabs/GameHall/HallHead");
            // Parented to the main camera but offset by uiRoot's position, which mixes the two
            // spaces; the offset is applied once on creation.
            HallHead.transform.localPosition += uiRoot.transform.localPosition;
        }
        return HallHead;
    }


    #region 加载购买界面

    public GameObject LoadBuyGoldUI()
    {
        if (!BuyGoldUI)
        {
            BuyGoldUI = NorberoEngine.Singleton<CreateObj>.Instance.CreateObjByString(null, "Prefabs/GameHall/GameBuyPropp");
            // Sets the world position from uiRoot's local x and y with z 0, since the object has
            // no parent.
            BuyGoldUI.transform.position = new Vector3(uiRoot.transform.localPosition.x, uiRoot.transform.localPosition.y, 0);
        }

        return BuyGoldUI;
    }
    #endregion

    #region 加载每日奖励特效

    public GameObject LoadSilverEffUI()
    {
        if (!silverEff)
        {
            // Created once under uiRoot with the prefab's own local position and returned for the
            // caller to place or show.
            silverEff = NorberoEngine.Singleton<CreateObj>.Instance.CreateObjByString(uiRoot, "Prefabs/EffectSign/MainHallRewardEff");
        }

        return silverEff;
    }
    #endregion

    #region 消停通知

    public GameObject LoadSetNotice()
    {
        if (!setNotice)
        {
            setNotice =NorberoEngine.Singleton<CreateObj>.Instance.CreateObjByString(uiRoot, "Prefabs/SetUI/SetNotice");
            // Offset by uiRoot's position on creation, like the other hall dialogs, and then
            // returned in whatever state it is in.
            setNotice.transform.localPosition += uiRoot.transform.localPosition;
        }

        return setNotice;
    }
    #endregion
}
