namespace TalviNia
{
	/// <summary>
	/// One server notice; type 1 carries its text in context.
	/// </summary>
	public class GameNoticeInfo
	{
		public int type;
		public string context;
	}
}
