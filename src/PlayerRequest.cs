using System.Collections.Generic;

namespace TalviNia
{
	/// <summary>
	/// One request to the game server, sent as JSON; the lists start empty.
	/// </summary>
	public class PlayerRequest
	{
		public string cmdid;
		public string userId;
		public string versionNo;
		public int machineType;
		public int platformid;
		public GameLoginInfo loginInfo;
		public List<GameConsumeInfo> consumeList = new List<GameConsumeInfo> ();
		public List<GamePaidInfo> paidList = new List<GamePaidInfo> ();
		public List<GameLevelInfo> levelList = new List<GameLevelInfo> ();
		public GameProduce gameProduce;
	}
}
