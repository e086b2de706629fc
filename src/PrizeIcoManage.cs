using UnityEngine;

/// <summary>
/// A text line of the notice panel.
/// </summary>
public class PrizeIcoManage : MonoBehaviour {

	/// <summary>
	/// Shows the server's text notices (ServerNoticeMessage.Message), one a line; none before a reply.
	/// </summary>
	public void Label(){
		string[] message = ServerNoticeMessage.Message;
		GetComponentInChildren<UILabel>().text = message == null ? string.Empty : string.Join("\n", System.Array.FindAll(message, m => m != null));
	}
}
