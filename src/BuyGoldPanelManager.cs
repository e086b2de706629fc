/*
 * Controls the gold-buying panel. Start passes the two Fuzz objects to GameHallSceneCtrl.IsFuzz.
 * While the panel is enabled, the Android back key calls ClosePanel, which hides both realPay and
 * the panel. ToRealPaySelf shows realPay and reports the player's current gold to a success
 * callback that fires once.
 */
using UnityEngine;
using NorberoEngine;

public class BuyGoldPanelManager : MonoBehaviour
{
    //金币购买成功事件
    public delegate void OnBuyGoldSuccess(int gold);
    /// <summary>
    /// 取消购买事件
    /// </summary>
    public delegate void OnCancelBuyGold();
    /// <summary>
    /// 购买金币失败
    /// </summary>
    public delegate void OnFailBuyGold();

    public delegate bool paySuccess();

    public OnBuyGoldSuccess BuyGoldSuccess;
    public OnCancelBuyGold BuyGoldCancel;
    public OnFailBuyGold BuyGoldFail;
    public GameObject Fuzz1;
    public GameObject Fuzz2;
    public ShopListManager shopListManager;
    public GameObject realPay;
    void Start()
    {
        GameHallSceneCtrl.IsFuzz(Fuzz1, Fuzz2);
    }
    public void ToRealPaySelf()
    {
        this.realPay.SetActive(true);
        if (this.BuyGoldSuccess != null)
        {
            //传入购买后的金币数量
            this.BuyGoldSuccess(PlayerPropMgr.Instance.Gold);
        }

        // The callback is cleared after every call, so a caller must register it again before each
        // purchase.
        BuyGoldSuccess = null;
    }

    public void ClosePanel()
    {
        PlaySoundManager.Instance.PlayPanelHideSound();
        this.realPay.SetActive(false);
        this.gameObject.SetActive(false);
    }

    void OnEnable()
    {
        AndroidBackKey.Instance.ClickBackKey = ClosePanel;
    }

    void OnDisable()
    {
        // Sets the shared back-key handler to null even if another panel has replaced it in the
        // meantime.
        AndroidBackKey.Instance.ClickBackKey = null;
    }

    public void BuyGold()
    {

    }
}
