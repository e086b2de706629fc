/*
 * Keeps one lazily created instance that sends request "0004" for the current user through the
 * shared game client. The failure callback does nothing.
 */
using TalviNia;
using NorberoEngine;
using UnityEngine;

public class NoticeServer : MonoBehaviour
{
		private static NoticeServer Instance;

		public static NoticeServer GetInstance()
		{
				if (Instance == null)
				{
						Instance = new NoticeServer();
				}
				return Instance;
		}

		//发送消息
		public void SendMess()
		{
				PlayerRequest request = Singleton<TcpMsgManager>.Instance.gameclient.CreateClientMessage("0004", Singleton<TcpMsgManager>.Instance.gameclient.UserID);
				Debug.Log ("UserId is : " + Singleton<TcpMsgManager>.Instance.gameclient.UserID);
				// Sets cmdid to the same id that was passed to CreateClientMessage.
				request.cmdid = "0004";
				Singleton<TcpMsgManager>.Instance.gameclient.SendMessage(request, null, OnNetWorkFailure, true);

		}
		
		public void OnNetWorkFailure()
		{
		}
		
		public void OnNetWorkSuccess()
		{ 
		}
}
