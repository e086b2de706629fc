/*
 * Carries login data: passport id, platform id, player IP and server id.
 */
namespace TalviNia
{
	public class GameLoginInfo
	{
		public string passportId;
		public int platformId;
		public string playerIp;
		public string serverId;
	}
}
