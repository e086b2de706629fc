using TalviNia;
using UnityEngine;

/// <summary>
/// Replies that need nothing on the client beyond being logged.
/// </summary>
public class ServerDefaultMessage : BaseServerMessage
{
		public override void Parse (ServerResponse response)
		{
				Debug.Log ("deal with server response : " + response.cmdid);
		}

		public static void Response_MSG (ServerResponse response)
		{
				Debug.Log ("server response handled : " + response.cmdid);
		}
}
