namespace TalviNia
{
	/// <summary>
	/// Rewards waiting to be fetched in each activity.
	/// </summary>
	public class GameActivityCountInfo
	{
		public int firstCharge;
		public int totalCharge;
		public int sevenDay;
		public int monthCard;
	}
}
