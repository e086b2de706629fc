using System.Collections.Generic;

namespace TalviNia
{
	/// <summary>
	/// A reply of the game server, read from JSON; its cmdid picks the handler.
	/// </summary>
	public class ServerResponse
	{
		public string cmdid;
		public string versionNo;
		public GameUpdateCheck updateCheck;
		public List<GameNoticeInfo> noticeList;
		public GameActivityCountInfo activityCountInfo;
	}
}
