using TalviNia;

public class ActivitiesManager : NorberoEngine.Singleton<ActivitiesManager>
{
		/// <summary>
		/// Asks the server for an activity reply by its command; the index is not part of the request.
		/// </summary>
		public void SendMessage (string cmdid, int index)
		{
				NorberoHTTPMsgManager client = TcpMsgManager.Instance.gameclient;
				PlayerRequest request = client.CreateClientMessage (cmdid, client.UserID);
				client.SendMessage (request, null, null, false);
		}
}
