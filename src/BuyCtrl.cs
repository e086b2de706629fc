/*
 * Runs in-app purchases for this object. Buy looks up the purchase model by id, starts billing on
 * one of two paths chosen by the IMSI string, and keeps the model in bid until a result arrives.
 * The billing side calls OnBillingResult by name on this object's GameObject with a "code|status"
 * string. That method dispatches to success, failure or cancel, and bid is cleared on every path.
 * Success adds the item's money to the persisted spend total and reports the purchase to the
 * server.
 */
using UnityEngine;
using System.Collections.Generic;

public class BuyCtrl : MonoBehaviour
{
    /// <summary>
    /// Set in Start, so Instance stays null until this component has started.
    /// </summary>
    private static BuyCtrl mBuyCtrl;

    /// <summary>
    /// Status values for the second field of the billing result; OnBillingResult compares against
    /// the same literals directly.
    /// </summary>
    public struct BillingResult
    {
        public const string NONE = "0";
        public const string SUCCESS = "1";
        public const string FAILED = "2";
        public const string CANCELLED = "3";
    }

    /// <summary>
    /// Loaded from PlayerPrefs in Start. The setter writes back on every assignment, so a +=
    /// through TotalCostRMB is saved immediately.
    /// </summary>
    private static int m_iTotalCostRMB;

    public delegate void BuyItem(int id, string code);
    public event BuyItem OnBuySuccess;
    public event BuyItem OnBuyFailed;
    public event BuyItem OnBuyCancel;

    /// <summary>
    /// Purchase in flight. While it is non-null, Buy refuses new purchases.
    /// </summary>
    private ModelBuyId bid = null;

    private GameObject payFailTip;

    private static Dictionary<string, int> hm;

    public static BuyCtrl Instance
    {
        get
        {
            return mBuyCtrl;
        }
    }

    public static int TotalCostRMB
    {
        get
        {
            return m_iTotalCostRMB;
        }

        set
        {
            m_iTotalCostRMB = value;
            PlayerPrefs.SetInt("TotalCostRMB", m_iTotalCostRMB);
        }
    }
    void Start()
    {
        m_iTotalCostRMB = PlayerPrefs.GetInt("TotalCostRMB", 0);
        mBuyCtrl = this;
        NorberoEngine.Singleton<PlatformChannelMrg>.Instance.init("Almighty", "YOUR_APP_ID", "YOUR_APP_KEY");

        CheckGameBackgroundMusic();
    }

    /// <summary>
    /// Returns false and does nothing while a purchase is pending. For example, after two quick
    /// taps the first returns true and the second returns false until a result clears bid.
    /// </summary>
    public bool Buy(int id)
    {
        if (null == bid)
        {
            bid = NorberoEngine.Singleton<NorberoEngine.DataManager>.Instance.GetModel<ModelBuyId>((int)EnumModelName.EM_BUY_ID, id);
            string imsi = NorberoEngine.Singleton<PlatformChannelMrg>.Instance.GetIMSI();
            // For "CM" only the CM code is billed, and the method returns before the combined path
            // below.
            if (imsi == "CM")
            {
                CmBillingAndroid.Instance.DoBilling(true, true, bid.CodeIdCM, string.Empty, this.gameObject.name, "OnBillingResult");
                bid.CodeId = bid.CodeIdCM;
                return true;
            }
            // Any other IMSI sends all three codes joined by colons, for example "a:b:c". CodeId
            // is then set from the IMSI, or left unchanged for an unrecognised value.
            string codeid = bid.CodeIdCM + ":" + bid.CodeIdCU + ":" + bid.CodeIdCT2;
            NorberoEngine.Singleton<PlatformChannelMrg>.Instance.Pay(codeid, bid.ProduceName, bid.ProduceSummary, string.Empty, this.gameObject.name, "OnBillingResult");
            switch (imsi)
            {
                case "CU":
                    bid.CodeId = bid.CodeIdCU;
                    break;
                case "CT":
                    bid.CodeId = bid.CodeIdCT2;
                    break;
                case "CM":
                    bid.CodeId = bid.CodeIdCM;
                    break;
                default:
                    break;
            }
             Debug.Log(imsi+"  "+bid.CodeId);
            return true;
        }
        return false;
    }

    private void OnBillingResult(string result)
    {
        Debug.Log("BillingResult=" + result);
        // val[0] is passed on as the code and val[1] selects the branch, so "X|2" reports a
        // failure with code "X". A result with no '|' has no val[1], and the index throws.
        string[] val = result.Split('|');

        if ("1" == val[1])
        {
            BuySuccess(bid.ID, val[0]);
        }
        else if ("2" == val[1])
        {
            BuyFailed(bid.ID, val[0]);
        }
        else if ("3" == val[1])
        {
            if (OnBuyCancel != null)
            {
                OnBuyCancel(bid.ID, val[0]);
            }
            bid = null;
        }
        // Reached for every status, including unknown ones, so Buy can start again after any
        // result.
        bid = null;
    }

    /// <summary>
    /// 购买订单Id
    /// </summary>
    public void BuySuccess(int id, string code)
    {
        // bid must still be set here, because Money and ID are read from it after the handlers
        // run. The spend total and server updates happen only when at least one success handler is
        // subscribed.
        if (OnBuySuccess != null)
        {
            OnBuySuccess(id, code);
            //得到充值金额
            TotalCostRMB += bid.Money;
            //现在连网，一旦充值成功通知服务器
            NorberoEngine.Singleton<OperationClient>.Instance.UpdatePlayerItemInfo("buygold/item", bid.ID, 1);
            NorberoEngine.Singleton<OperationClient>.Instance.UpdatePlayerPaid(bid.Money);
        }
        bid = null;
    }

    //购买订单Id
    public void BuyFailed(int id, string code)
    {
        if (OnBuyFailed != null)
        {
            OnBuyFailed(id, code);
        }
        bid = null;

        LoadPayTip();
    }

    /// <summary>
    /// 加载失败提示
    /// </summary>
    private GameObject LoadPayTip()
    {
        // Creates the tip under the main camera once and reuses it; Unity's null check also
        // recreates it after it has been destroyed.
        if (!payFailTip)
        {
            payFailTip = CreateObj.Instance.CreateObjByString(Camera.main.transform, "Prefabs/Common/PayTip");
            payFailTip.transform.localPosition = new Vector3(0, 0, 10);
        }
        return payFailTip;
    }

    void CheckGameBackgroundMusic()
    {
        // Called once from Start. It pauses both scene music and sound when the billing side
        // reports music as disabled.
        bool isMusicEnable = CmBillingAndroid.Instance.IsMusicEnabled();

        if (!isMusicEnable)
        {
            PlaySoundManager.Instance.StopSceneVolume();
            PlaySoundManager.Instance.PauseSoundVolume();
        }
    }
}
