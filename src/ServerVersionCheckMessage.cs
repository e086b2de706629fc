using TalviNia;

/// <summary>
/// Reply 1009: the version check goes to DynamicNetManager.
/// </summary>
public class ServerVersionCheckMessage : ServerDefaultMessage
{
		public static new void Response_MSG (ServerResponse response)
		{
				DynamicNetManager.Instance.CheckVersionUpdate (response);
		}
}
