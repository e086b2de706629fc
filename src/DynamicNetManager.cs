/*
 * Keeps the game's asset bundles current. InitManager copies the packaged bundles from streaming
 * assets into persistent storage when needed, then sends a version request to the server.
 * CheckVersionUpdate takes the reply, stores its file list and reports how the versions differ.
 * StartDownload fetches each file not yet recorded for the server version, checks its MD5 and
 * writes it under a download folder. After every file is done, it copies that folder over the live
 * assets and saves the new version. Static counters move the flow forward: their setters fire the
 * next step, or the success and failure events, when they reach zero.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Net;
using TalviNia;
using System.Text;
using System.IO;
using UnityEngine;
using NorberoEngine;

public class DynamicNetManager : MonoBehaviour
{
    #region 单件

    private static DynamicNetManager m_instance = null;

    public static DynamicNetManager Instance
    {
        get
        {
            return m_instance;
        }
    }

    #endregion

    #region 变量

    /// <summary>
    /// This is the built-in client version. InitManager may replace it with the version saved in
    /// PlayerPrefs, and a finished download replaces it with the server's version.
    /// </summary>
    private static string Version = "1.1.0.1";
    public static string ClientVersion
    {
        get { return Version; }
        set { Version = value; }
    }

    public UILabel VersionLbl;

    private const string InitInstall = "Install";
    private const string VersionKey = "VERSION";

    /// <summary>
    /// DownUrl holds the full app URL from the server. It is opened when there is no file list to
    /// download.
    /// </summary>
    private static string DownUrl;
    private static string DownloadPath;
    private static string AssetBundlePath;

    /// <summary>
    /// ServerResp and DownloadList are set only by CheckVersionUpdate, so Progress, StartDownload
    /// and Download depend on it having run first.
    /// </summary>
    private static ServerResponse ServerResp;
    private static List<GameUpdateList> DownloadList;

    public static OnCheckVersionUI CheckVersionUI;
    public static OnDownloadUI DownloadUI;
    public static OnDecompressUI DecompressUI;

    public delegate void OnDownloadSuccessCallback();
    public delegate void OnDownloadFailedCallback();
    public delegate void OnCheckVersionCallback(int version);
    public delegate void OnCheckVersionUI();
    public delegate void OnDownloadUI();
    public delegate void OnDecompressUI();

    private static event OnDownloadSuccessCallback DownloadSuccess;
    private static event OnDownloadFailedCallback DownloadFailed;
    private static event OnCheckVersionCallback CheckVersion;
    /// <summary>
    /// These lists mirror what was added to each event, so AllUnsubscribe can remove exactly those
    /// handlers.
    /// </summary>
    private static List<OnDownloadSuccessCallback> SuccessCallbackSubscribeList;
    private static List<OnDownloadFailedCallback> FailedCallbackSubscribeList;
    private static List<OnCheckVersionCallback> CheckVersionSubscribeList;

    private static NorberoHTTPMsgManager.SuccessCallback OnSuccessCallback;
    private static NorberoHTTPMsgManager.FailedCallback OnFailedCallback;

    private static int m_iDownloadCount = 0;

    /// <summary>
    /// Counts the files still to fetch. Every assignment of zero or less raises DownloadSuccess.
    /// That includes the assignment in CheckVersionUpdate when the server list is empty, and each
    /// decrement for a file that is already recorded.
    /// </summary>
    private static int DownloadCount
    {
        get { return m_iDownloadCount; }
        set
        {
            m_iDownloadCount = value;
            if (m_iDownloadCount <= 0)
            {
                if (DownloadSuccess != null)
                {
                    DownloadSuccess();
                }        
            }
        }
    }

    /// <summary>
    /// A failure budget shared by all files. Each bad or failed download uses one. A good download
    /// resets it to 10 through the field, which skips the setter.
    /// </summary>
    private static int m_iTimeoutCount = 10;

    private static int TimeoutCount
    {
        get { return m_iTimeoutCount; }
        set
        {
            m_iTimeoutCount = value;

            // Reaching exactly zero raises DownloadFailed and then drops every handler subscribed
            // through the helpers, including the version-check callbacks. A later attempt must
            // subscribe again through InitManager and StartDownload.
            if (m_iTimeoutCount == 0)
            {
                if (DownloadFailed != null)
                {
                    DownloadFailed();
                    AllUnsubscribe();
                }
            }
        }
    }    

    private static int m_iCopyBundleCount = 0;

    /// <summary>
    /// Counts the copies still pending from InitPhoneBundle. At zero or less it marks the install
    /// as done (stored as 1) and sends the version request, so both branches of InitManager lead to
    /// RequestServer.
    /// </summary>
    private static int InitCopyBundleCount
    {
        get { return m_iCopyBundleCount; }
        set
        {
            m_iCopyBundleCount = value;
            if (m_iCopyBundleCount <= 0)
            {
                PlayerPrefs.SetInt(InitInstall, Convert.ToInt32(true));
                RequestServer();
            }
        }
    }

    public static float Progress
    {
        get
        {
            // Gives the share of server files finished: with 8 files and 2 left, (8 - 2) / 8 =
            // 0.75.
            float total = ServerResp.updateCheck.downloadList.Count;
            return (total - DownloadCount) / total;
        }
        
    }
    #endregion

    #region MonoBehavior

    void Awake()
    {
        m_instance = this;
        gameObject.name = "DynamicNetManager";        
        // The subscription lists are created here, so the subscribe helpers fail if they are used
        // before Awake runs.
        SuccessCallbackSubscribeList = new List<OnDownloadSuccessCallback>();
        FailedCallbackSubscribeList = new List<OnDownloadFailedCallback>();
        CheckVersionSubscribeList = new List<OnCheckVersionCallback>();


        InitAssetPath();
    }

    #endregion

    #region 初始化
    
    // 初始化资源路径
    private void InitAssetPath()
    {
        // Downloads land in download/res and are copied into res only after the whole set
        // succeeds, so a partial download is not copied into res.
        DownloadPath = Application.persistentDataPath + "/download/res/";
        AssetBundlePath = Application.persistentDataPath + "/res/";
    }

    // 原始资源拷贝到可读写路径
    void InitPhoneBundle()
    {
        // The AssetBundlePath text asset holds a comma-separated list of paths relative to
        // streaming assets.
        if (DecompressUI != null)
        {
            DecompressUI();
        }
        string StreamingplatformPath = Application.streamingAssetsPath + "/";
        // 获取需要拷贝的文件单

        TextAsset relayPath = Resources.Load<TextAsset>("AssetBundlePath");
        string platformPath = NorberoEngine.Singleton<FileHelper>.Instance.NormalPath(relayPath.text).Replace("\\", "/");

        string[] platformPathArray = platformPath.Split(',');
        // The counter starts at the number of entries. Empty entries are subtracted at once; the
        // rest are subtracted when their copy coroutine calls back, which happens only after its
        // WWW request yields.
        InitCopyBundleCount = platformPathArray.Length;
        foreach (string item in platformPathArray)
        {
            if (string.IsNullOrEmpty(item))
            {
                InitCopyBundleCount--;
                continue;
            }
            // Only the last "res/" segment is cut: the entry base/res/ui/a.bundle becomes
            // AssetBundlePath plus base/ui/a.bundle.
            string platform = AssetBundlePath + item.Remove(item.LastIndexOf("res/"), 4);
            platform = NorberoEngine.Singleton<FileHelper>.Instance.NormalPath(platform);
            // 创建文件夹
            NorberoEngine.Singleton<FileHelper>.Instance.CreateFloder(platform, 0, platform.LastIndexOf("/"));
            // The finish callback runs whether the copy succeeded or logged an error, so a failed
            // copy still counts toward zero.
            NorberoEngine.Singleton<FileHelper>.Instance.CopyUnityToExternal(this, StreamingplatformPath + item, platform, () =>
            {
                InitCopyBundleCount--;
            });
        }
    }

    #endregion

    private static void RequestServer()
    {
        // 版本信息请求
        PlayerRequest requestModel = NorberoEngine.Singleton<TcpMsgManager>.Instance.gameclient.CreateClientMessage("0009", NorberoEngine.Singleton<TcpMsgManager>.Instance.gameclient.UserID);
        // Request 0009 goes out through the TCP client with the version, platform id, machine type
        // 2 and login info. The HTTP callbacks stored by InitManager are passed as the reply
        // handlers.
        requestModel.versionNo = ClientVersion;
        requestModel.platformid = Singleton<PlatformChannelMrg>.Instance.GetPlatformID();
        requestModel.machineType = 2;

        string ip = string.Empty;
        // If the host lookup throws, the player IP falls back to "localhost" so the request is
        // still sent.
        try
        {
            System.Net.IPHostEntry IpEntry = System.Net.Dns.GetHostEntry(System.Net.Dns.GetHostName());
            ip = IpEntry.AddressList[0].ToString();
        }
        catch
        {
            ip = "localhost";
        }


        GameLoginInfo info = new GameLoginInfo();
        info.passportId = "passportId";
        info.platformId = requestModel.platformid;
        info.playerIp = ip;
        info.serverId = "mainserver";
        requestModel.loginInfo = info;
        
        NorberoEngine.Singleton<TcpMsgManager>.Instance.gameclient.SendMessage(requestModel, OnSuccessCallback, OnFailedCallback, false);
        if (CheckVersionUI != null)
        {
            CheckVersionUI();
        }
    }

    /// <summary>
    /// 检查版本
    /// </summary>
    /// <param name="respone"></param>
    public void CheckVersionUpdate(ServerResponse respone)
    {
        // Assigning DownloadCount here raises DownloadSuccess immediately when the server list is
        // empty.
        DownUrl = respone.updateCheck.latestAppUrl;
        ServerResp = respone;
        DownloadList = ServerResp.updateCheck.downloadList;

        if (DownloadList != null)
        {
            DownloadCount = ServerResp.updateCheck.downloadList.Count;
        }

        Debug.Log(respone.updateCheck.latestAppUrl + "=====");
        Debug.Log(DownloadCount + ")))");

        // Subscribers receive 0 when the versions match, 1 to 4 for the first differing component,
        // or -1 when the formats differ.
        int version = CheckVersionSame(ClientVersion, respone.versionNo);

        if (CheckVersion != null)
        {
            CheckVersion(version);
        }
    }

    public void StartDownload(OnDownloadSuccessCallback _LoadSuccess, OnDownloadFailedCallback _LoadFail, CallBack.Callback back)
    {
        // 资源下载完成后做的事情
        OnDownloadSuccessCallback copyAndSaveVersion = () =>
        {
            NorberoEngine.Singleton<FileHelper>.Instance.CopyAllTo(DownloadPath, AssetBundlePath);
            ClientVersion = ServerResp.versionNo;
            VersionLbl.text = "v"+ClientVersion;
            PlayerPrefs.SetString(VersionKey, ClientVersion);            
        };

        OnDownloadSuccessCallbackSubscribe(copyAndSaveVersion);
        OnDownloadSuccessCallbackSubscribe(_LoadSuccess);

        // 资源下载失败后做的事情
        OnDownloadFailedCallback clearDownloads = () =>
        {
            if (DownloadList != null)
            {
                DownloadList.Clear();
            }
            StopAllCoroutines();
        };

        OnDownloadFailedCallbackSubscribe(_LoadFail);
        OnDownloadFailedCallbackSubscribe(clearDownloads);

        // With nothing to fetch, the failure path runs at once through TimeoutCount. Then the app
        // URL is opened and back is called, but only if a URL was given.
        if (DownloadList == null || DownloadList.Count <= 0)
        {
            TimeoutCount = 0;

            if (!string.IsNullOrEmpty(DownUrl))
            {
                Application.OpenURL(DownUrl);
                if (back != null)
                {
                    back();
                }
            }
            Debug.Log("no source from server");
            return;
        }

        //开始下载
        for (int i = 0; i < DownloadList.Count; i++)
        {
            GameUpdateList file = DownloadList[i];

            // Files already recorded under the server version are skipped. Each skip decrements
            // the counter, so a fully recorded set raises DownloadSuccess without any request.
            if (CheckExist(ServerResp.versionNo, file.fileUrl))
            {
                DownloadCount--;
                continue;
            }
            else
            {
                Debug.Log(DownloadCount + "!!!!!");
                StartCoroutine(Download(file));
            }
        }
    }

    private IEnumerator Download(GameUpdateList gu)
    {              
        WWW www = new WWW(gu.fileUrl);    
        yield return www;

        // The downloaded bytes are hashed and compared as a string with the server's fileMD5. A
        // mismatch or a request error charges one failure and retries the same file while the
        // shared budget is above zero.
        string md5 = NorberoEngine.Singleton<FileHelper>.Instance.GetMD5(www.bytes);
        Debug.Log(md5);
        Debug.Log(gu.fileMD5);

        if (md5 != gu.fileMD5 || !string.IsNullOrEmpty(www.error))
        {
            Debug.Log(md5 != gu.fileMD5);
            Debug.Log(www.error);
            TimeoutCount--;
            if (m_iTimeoutCount > 0)
            {
                StartCoroutine(Download(gu));
            }
        }
        else
        {            
            Debug.Log(DownloadCount + "@@@");
            // The target path is everything after the first "res/" in the URL: a URL ending in
            // res/ui/a.bundle is written to DownloadPath plus ui/a.bundle.
            string fileName = DownloadPath + gu.fileUrl.Substring(gu.fileUrl.IndexOf("res/") + 4);
            // A path that resolves outside the download folder, for example through .. segments,
            // is not written. It is charged as a failure, and the coroutine ends without
            // decrementing DownloadCount.
            if (!IsInsideFolder(DownloadPath, NorberoEngine.Singleton<FileHelper>.Instance.NormalPath(fileName)))
            {
                Debug.Log("invalid resource path: " + gu.fileUrl);
                DownloadList.Add(gu);
                TimeoutCount--;
                yield break;
            }
            NorberoEngine.Singleton<FileHelper>.Instance.CreateFloder(fileName, 0, fileName.LastIndexOf("/"));
            NorberoEngine.Singleton<FileHelper>.Instance.CreateFile(fileName, www.bytes);            
            // Recording the file under the server version lets CheckExist skip it on a later
            // attempt.
            SaveLoadResource(ServerResp.versionNo, fileName);

            DownloadCount--;
            m_iTimeoutCount = 10;
        }
    }

    private static bool IsInsideFolder(string baseFolder, string path)
    {
        // Both paths are made absolute, and the root gets a trailing separator, so a sibling
        // folder such as res2 does not pass as inside res.
        string root = Path.GetFullPath(NorberoEngine.Singleton<FileHelper>.Instance.NormalPath(baseFolder));
        if (!root.EndsWith(Path.DirectorySeparatorChar.ToString()))
        {
            root += Path.DirectorySeparatorChar;
        }
        string full = Path.GetFullPath(path);
        return full.StartsWith(root, StringComparison.Ordinal);
    }

    private bool CheckExist(string versionNum, string resourceName)
    {
        // Looks for the part after the first "res/" in the comma list saved under the version key.
        // The default value "default" never equals a relative path with a folder or extension.
        resourceName = resourceName.Substring(resourceName.IndexOf("res/") + 4);
        string content = PlayerPrefs.GetString(versionNum, "default");
        return Array.IndexOf(content.Split(','), resourceName) >= 0;
    }

    private static void SaveLoadResource(string versionNum, string resourceName)
    {
        // fileName starts with DownloadPath, so this leaves the relative path. Each save appends
        // ",path", giving values such as ",ui/a.bundle,b.bundle".
        resourceName = resourceName.Substring(DownloadPath.Length);
        PlayerPrefs.SetString(versionNum, PlayerPrefs.GetString(versionNum, string.Empty) + "," + resourceName);
    }

    private void SetPlatformAssetPath()
    {
        string path = AssetBundlePath.Substring(0, AssetBundlePath.LastIndexOf("res/"));

        GameDefine.PLATFORM_ASSET_PATH = "file://" + path;
    }

    public void InitManager(OnCheckVersionCallback OnCheckVersion, NorberoHTTPMsgManager.SuccessCallback OnSuccessCallback, NorberoHTTPMsgManager.FailedCallback OnFailedCallback)
    {
        // The HTTP callbacks are stored statically because RequestServer may run later, after the
        // asynchronous bundle copies finish.
        DynamicNetManager.OnSuccessCallback = OnSuccessCallback;
        DynamicNetManager.OnFailedCallback = OnFailedCallback;
        OnCheckVersionCallbackSubscribe(OnCheckVersion);
        if (!PlayerPrefs.HasKey(VersionKey))
        {
            Debug.Log("55555");
            PlayerPrefs.SetString(VersionKey, "1.0.0.0");
        }
        if (PlayerPrefs.HasKey(InitInstall))
        {
            string version = PlayerPrefs.GetString(VersionKey, ClientVersion);
            int i = CheckVersionSame(ClientVersion, version);
            if (i > 3 || i == 0)
            {
                ClientVersion = version;                 
                InitCopyBundleCount = 0;
            }
            else
            {
                InitPhoneBundle();
            }
        }
        else
        {
            InitPhoneBundle();
        }

        // The version is stored and shown right away, before any copy or server check completes.
        PlayerPrefs.SetString(VersionKey, ClientVersion);        
        VersionLbl.text = "v" + ClientVersion;

        SetPlatformAssetPath();
    }
    /// <summary>
    /// 返回不同的版本的第几位
    /// </summary>
    /// <param name="version1">1.0.0.0</param>
    /// <param name="version2">1.0.1.0</param>
    /// <returns>3</returns> 
    private int CheckVersionSame(string version1, string version2)
    {
        string[] Array1 = version1.Split('.');
        string[] Array2 = version2.Split('.');
        if (Array1.Length != Array2.Length)
        {
            Debug.LogError("Version's format is error !");
            return -1;
        }
        for (int i = 1; i <= Array1.Length; i++)
        {
            int value1 = Convert.ToInt32(Array1[i - 1]);
            int value2 = Convert.ToInt32(Array2[i - 1]);
            if (value1 != value2)
            {
                return i;
            }
        }
        return 0;
    }

    private void OnDownloadSuccessCallbackSubscribe(OnDownloadSuccessCallback callback)
    {
        // Each subscribe helper adds to both the event and its mirror list. Subscribing the same
        // handler twice adds it twice to both.
        SuccessCallbackSubscribeList.Add(callback);
        DownloadSuccess += callback;
    }

    private void OnDownloadSuccessCallbackUnsubscribe(OnDownloadSuccessCallback callback)
    {
        SuccessCallbackSubscribeList.Remove(callback);
        DownloadSuccess -= callback;
    }

    private void OnDownloadFailedCallbackSubscribe(OnDownloadFailedCallback callback)
    {
        FailedCallbackSubscribeList.Add(callback);
        DownloadFailed += callback;
    }

    private void OnDownloadFailedCallbackUnsubscribe(OnDownloadFailedCallback callback)
    {
        FailedCallbackSubscribeList.Remove(callback);
        DownloadFailed -= callback;
    }

    private void OnCheckVersionCallbackSubscribe(OnCheckVersionCallback callback)
    {
        CheckVersionSubscribeList.Add(callback);
        CheckVersion += callback;
    }

    private void OnCheckVersionCallbackUnsubscribe(OnCheckVersionCallback callback)
    {
        CheckVersionSubscribeList.Remove(callback);
        CheckVersion -= callback;
    }

    private static void AllUnsubscribe()
    {
        // Removes every recorded handler from its event and empties the lists, so the events keep
        // no handlers added through the helpers.
        foreach (var item in SuccessCallbackSubscribeList)
        {
            DownloadSuccess -= item;
        }

        SuccessCallbackSubscribeList.Clear();

        foreach (var item in FailedCallbackSubscribeList)
        {
            DownloadFailed -= item;
        }

        FailedCallbackSubscribeList.Clear();

        foreach (var item in CheckVersionSubscribeList)
        {
            CheckVersion -= item;
        }

        CheckVersionSubscribeList.Clear();
    }
}
