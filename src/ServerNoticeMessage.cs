/*
 * Handler for server message "1004", registered in TcpMsgManager. Response_MSG copies the notice
 * list into static arrays that other code can read.
 */
using TalviNia;
using UnityEngine;

public class ServerNoticeMessage : BaseServerMessage
{

		public static string[] Message;  //公告消息
		public static int Num; //公告数量
		public static int[] type;
		public static string[] texture;

		public static int aa;

		public ServerNoticeMessage ()
		{
		}
		public override void Parse (ServerResponse response)
		{
				Debug.Log ("deal with server response : " + response.cmdid);
		}

		public static void Response_MSG (ServerResponse response)
		{
				Num = response.noticeList.Count;
				type = new int[Num];
				Message = new string[Num];
				// Only type 1 notices fill Message. With types 1, 2, 1, Message[1] stays null and
				// type holds all three.
				for (int i = 0; i < Num; i++) {
						type [i] = response.noticeList [i].type;
						if (type [i] == 1) {
								Message [i] = response.noticeList [i].context;
						} 
				}
		}
}
