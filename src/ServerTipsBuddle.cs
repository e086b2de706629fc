using TalviNia;

/// <summary>
/// Reply 1028: the activity counts go to the tag bubbles.
/// </summary>
public class ServerTipsBuddle : ServerDefaultMessage
{
		public static new void Response_MSG (ServerResponse response)
		{
				TagAniMgr.Instance.InitTipsBuddle (response);
		}
}
