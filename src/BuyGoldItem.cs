/*
 * Lets a button buy the shop gold item whose ID is set on this component, through
 * PlayerBuyManager.
 */
using UnityEngine;
using NorberoEngine;

public class BuyGoldItem : MonoBehaviour
{
    public int ID;

    public void BuyItem()
    {
        //购买金币
        PlayerBuyManager.Instance.BuyGold(this.ID, null, null);
    }

    void Start()
    {

    }

    void Update()
    {

    }
}
