/*
 * Builds player update requests through the shared game client and sends them with no callbacks.
 * Item grants of any kind go through UpdateGameProduce as command "0014". The string passed in
 * there, such as "0007" for exchange or "0001" for sign-in, becomes the produce reason id, not the
 * command. Consume, payment and level updates use their own commands, "0015", "0016" and "0012".
 */
using System.Collections.Generic;
using TalviNia;
using NorberoEngine;

public class OperationClient : NorberoEngine.Singleton<OperationClient>
{
		public void ExchangeProduce (List<GameItem> itemList)
		{
				UpdateGameProduce ("0007", itemList);
		}

		/// <summary>
		/// Only positive reward fields become items, each under its fixed item id. SilverMoney 100
		/// and Hammer 2 give items (74, 100) and (6, 2). A reward with every field at zero still
		/// sends a produce message with an empty list.
		/// </summary>
		public void SigninProduce (ModelSignRewards model)
		{
				List<GameItem> list = new List<GameItem> ();
				if (model.SilverMoney > 0) {
						GameItem item = new GameItem ();
						item.itemId = 74;
						item.itemCount = model.SilverMoney;
						list.Add (item);
				}
				if (model.GoldMoney > 0) {
						GameItem item = new GameItem ();
						item.itemId = 75;
						item.itemCount = model.GoldMoney;
						list.Add (item);
				}
				if (model.SmallPower > 0) {
						GameItem item = new GameItem ();
						item.itemId = 5;
						item.itemCount = model.SmallPower;
						list.Add (item);
				}
				if (model.MiddlePower > 0) {
						GameItem item = new GameItem ();
						item.itemId = 4;
						item.itemCount = model.MiddlePower;
						list.Add (item);
				}
				if (model.Hammer > 0) {
						GameItem item = new GameItem ();
						item.itemId = 6;
						item.itemCount = model.Hammer;
						list.Add (item);
				}
				if (model.AddFive > 0) {
						GameItem item = new GameItem ();
						item.itemId = 7;
						item.itemCount = model.AddFive;
						list.Add (item);
				}
				if (model.Refresh > 0) {
						GameItem item = new GameItem ();
						item.itemId = 8;
						item.itemCount = model.Refresh;
						list.Add (item);
				}
				if (model.LastStep > 0) {
						GameItem item = new GameItem ();
						item.itemId = 9;
						item.itemCount = model.LastStep;
						list.Add (item);
				}
				if (model.Change > 0) {
						GameItem item = new GameItem ();
						item.itemId = 10;
						item.itemCount = model.Change;
						list.Add (item);
				}
				if (model.MagicWand > 0) {
						GameItem item = new GameItem ();
						item.itemId = 11;
						item.itemCount = model.MagicWand;
						list.Add (item);
				}
				this.UpdateGameProduce ("0001", list);
		}

		public void UpdatePlayerConsume (int itemId, int itemCount, int price, int type)
		{
				PlayerRequest message = Singleton<TcpMsgManager>.Instance.gameclient.CreateClientMessage ("0015", Singleton<TcpMsgManager>.Instance.gameclient.UserID);
				GameConsumeInfo info = new GameConsumeInfo ();
				info.itemId = itemId;
				info.itemCount = itemCount;
				// The caller cannot set the item type; it is always 0 here.
				info.itemType = 0;
				info.price = price;
				info.paidType = type;
				message.consumeList.Add (info);
				this.SendMessage (message);
		}

		public void UpdatePlayerPaid (int money)
		{
				PlayerRequest message = Singleton<TcpMsgManager>.Instance.gameclient.CreateClientMessage ("0016", Singleton<TcpMsgManager>.Instance.gameclient.UserID);
				GamePaidInfo info = new GamePaidInfo ();
				info.money = money;
				info.orderId = "test001";
				info.orderStatus = 1;
				info.orderDesc = "test desc!";
				info.serverId = "main server";
				message.paidList.Add (info);
				UnityEngine.Debug.Log ("=================================" + " 0001");
				this.SendMessage (message);
				// Runs after the request has been handed to the client, passing the same amount to
				// AndroidBackKey.
				AndroidBackKey.Instance.SetSend (money);
		}


		public void UpdateLevelInfo (string id, GameLevelInfo info)
		{
				PlayerRequest message = Singleton<TcpMsgManager>.Instance.gameclient.CreateClientMessage ("0012", Singleton<TcpMsgManager>.Instance.gameclient.UserID);
				message.levelList.Add (info);
				this.SendMessage (message);
		}

		public void UpdatePlayerItemInfo (string reason, int itemId, int gold)
		{
				GameItem item = new GameItem ();
				item.itemId = itemId;
				// The gold argument is written as the count of whatever item id is given.
				item.itemCount = gold;
				List<GameItem> itemList = new List<GameItem> ();
				itemList.Add (item);
				this.UpdateGameProduce (reason, itemList);
		}

		public void UpdatePlayerItems (string reason, List<GameItem> list)
		{
				this.UpdateGameProduce (reason, list);
		}

		void UpdateGameProduce (string reason, List<GameItem> itemList)
		{
				PlayerRequest message = Singleton<TcpMsgManager>.Instance.gameclient.CreateClientMessage ("0014", Singleton<TcpMsgManager>.Instance.gameclient.UserID);
				GameProduce produce = new GameProduce ();
				produce.reasonId = reason;
				// A null list is treated as empty, so a produce message with no items is still
				// sent.
				if (itemList == null)
						itemList = new List<GameItem> ();
				foreach (var item in itemList)
						produce.produceList.Add (item);
				message.gameProduce = produce;
				UnityEngine.Debug.Log ("=================================" + " 0002");
				this.SendMessage (message);
		}

		/// <summary>
		/// Every request from this class goes out with null success and failure callbacks and false
		/// as the last flag, so callers learn nothing of the outcome.
		/// </summary>
		void SendMessage (PlayerRequest request)
		{
				Singleton<TcpMsgManager>.Instance.gameclient.SendMessage (request, null, null, false);
		}
}
