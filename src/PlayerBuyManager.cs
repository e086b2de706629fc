/*
 * Credits gold for shop purchases. BuyGold runs OnBuyGoldSuccess immediately, with no payment
 * step. That method looks up the shop item by id, adds its Value to the player's gold in
 * PlayerPropMgr, and asks GameHallSceneCtrl to refresh the gold display.
 */
using UnityEngine;
using NorberoEngine;
using System;

public class PlayerBuyManager : Singleton<PlayerBuyManager>
{
    public delegate void BuyGoldCallBack(int id);
    /// <summary>
    /// Working copy only; it is reloaded from PlayerPropMgr at the start of each credit.
    /// </summary>
    private Int32 player_gold = 0;
    //游戏中的金币面板
    public GoldPanel goldPanel;
    public PlayerBuyManager()
    {

        this.Init();
    }

    private void Init()
    {

    }

    public void OnBuyGoldSuccess(int id)
    {
        player_gold = PlayerPropMgr.Instance.Gold;
        ModelShopItem item = NorberoEngine.Singleton<NorberoEngine.DataManager>.Instance.GetModel<ModelShopItem>((int)EnumModelName.EM_SHOP_ITEM, id);
        // For example, gold 100 plus an item Value of 50 stores 150.
        player_gold += item.Value;
        PlayerPropMgr.Instance.Gold = player_gold;
        GameHallSceneCtrl.Instance.GetGoldObj();
    }

    /// <summary>
    /// 购买失败
    /// </summary>
    /// <param name="id"></param>
    public void OnBuyFailed(int id)
    {
    }

    /// <summary>
    /// 购买金币
    /// </summary>
    public void BuyGold(int id, BuyGoldCallBack buySuccess, BuyGoldCallBack buyFailed)
    {
        this.OnBuyGoldSuccess(id);
    }
}
