/*
 * Gives lazy access to the message manager on the scene object named "NetMessageHandler". The
 * first access that finds it caches the component and registers the server message handlers once.
 * Until the object exists the property returns null and retries the lookup on every later access.
 */
using UnityEngine;

public class TcpMsgManager : NorberoEngine.Singleton<TcpMsgManager>
{
		GameObject NetMessageHandle;
		NorberoHTTPMsgManager m_mTcpMsgManager;

		public NorberoHTTPMsgManager gameclient {
				get {
						if (m_mTcpMsgManager == null) {
								NetMessageHandle = GameObject.Find ("NetMessageHandler");
								if (NetMessageHandle != null) {
										m_mTcpMsgManager = NetMessageHandle.GetComponent<NorberoHTTPMsgManager> ();
										// The component is cached before registering because the
										// register methods read gameclient again. Those reads now
										// return the cached value and do not register a second
										// time.
										RegisterClientMessage ();
										RegisterServerMessage ();
								}
						}
						return m_mTcpMsgManager;
				}
		}

		void RegisterClientMessage ()
		{
		}

		/// <summary>
		/// Maps each server message id to its handler type and callback. Several ids share a
		/// handler: 1010 to 1016 use ServerDefaultMessage, 1019, 1021, 1023, 1025 and 1030 use
		/// ServerActivities, and 1020, 1022, 1024, 1026, 1029 and 1031 use ServerActivitiesConf.
		/// </summary>
		void RegisterServerMessage ()
		{
				gameclient.AddServerMsg ("1001", typeof(ServerSignInMessage), ServerSignInMessage.Response_MSG);
				gameclient.AddServerMsg ("1111", typeof(ServerMessageTest), ServerMessageTest.Response_MSG);
				gameclient.AddServerMsg ("1002", typeof(ServerRepleninMessage), ServerRepleninMessage.Response_MSG);
				gameclient.AddServerMsg ("1009", typeof(ServerVersionCheckMessage), ServerVersionCheckMessage.Response_MSG);
				gameclient.AddServerMsg ("1007", typeof(ServerBaseMessageExpiry), ServerBaseMessageExpiry.Response_MSG);
				gameclient.AddServerMsg ("1008", typeof(ServerExchangeConfirmMessage), ServerExchangeConfirmMessage.Response_MSG);
				gameclient.AddServerMsg ("1027", typeof(ServerPowerFree), ServerPowerFree.Response_MSG);
				gameclient.AddServerMsg ("1004", typeof(ServerNoticeMessage), ServerNoticeMessage.Response_MSG);
				gameclient.AddServerMsg ("1013", typeof(ServerDefaultMessage), ServerDefaultMessage.Response_MSG);
				gameclient.AddServerMsg ("1010", typeof(ServerDefaultMessage), ServerDefaultMessage.Response_MSG);
				gameclient.AddServerMsg ("1011", typeof(ServerDefaultMessage), ServerDefaultMessage.Response_MSG);
				gameclient.AddServerMsg ("1012", typeof(ServerDefaultMessage), ServerDefaultMessage.Response_MSG);
				gameclient.AddServerMsg ("1014", typeof(ServerDefaultMessage), ServerDefaultMessage.Response_MSG);
				gameclient.AddServerMsg ("1015", typeof(ServerDefaultMessage), ServerDefaultMessage.Response_MSG);
				gameclient.AddServerMsg ("1016", typeof(ServerDefaultMessage), ServerDefaultMessage.Response_MSG);
				gameclient.AddServerMsg ("1017", typeof(ServerGambling), ServerGambling.Response_MSG);
				gameclient.AddServerMsg ("1018", typeof(ServerGamblingOver), ServerGamblingOver.Response_MSG);
				gameclient.AddServerMsg ("1019", typeof(ServerActivities), ServerActivities.Response_MSG);
				gameclient.AddServerMsg ("1020", typeof(ServerActivitiesConf), ServerActivitiesConf.Response_MSG);
				gameclient.AddServerMsg ("1021", typeof(ServerActivities), ServerActivities.Response_MSG);
				gameclient.AddServerMsg ("1022", typeof(ServerActivitiesConf), ServerActivitiesConf.Response_MSG);
				gameclient.AddServerMsg ("1023", typeof(ServerActivities), ServerActivities.Response_MSG);
				gameclient.AddServerMsg ("1024", typeof(ServerActivitiesConf), ServerActivitiesConf.Response_MSG);
				gameclient.AddServerMsg ("1025", typeof(ServerActivities), ServerActivities.Response_MSG);
				gameclient.AddServerMsg ("1026", typeof(ServerActivitiesConf), ServerActivitiesConf.Response_MSG);
				gameclient.AddServerMsg ("1029", typeof(ServerActivitiesConf), ServerActivitiesConf.Response_MSG);
				gameclient.AddServerMsg ("1030", typeof(ServerActivities), ServerActivities.Response_MSG);
				gameclient.AddServerMsg ("1031", typeof(ServerActivitiesConf), ServerActivitiesConf.Response_MSG);
				gameclient.AddServerMsg ("1028", typeof(ServerTipsBuddle), ServerTipsBuddle.Response_MSG);
				gameclient.AddServerMsg ("1033", typeof(SendPlayerLeveInfo), SendPlayerLeveInfo.Response_MSG);
				gameclient.AddServerMsg ("1032", typeof(SendSignEffect), SendSignEffect.Response_MSG);
		}
}
