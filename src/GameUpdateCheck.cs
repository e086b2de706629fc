using System.Collections.Generic;

namespace TalviNia
{
	/// <summary>
	/// Version check part of a reply: the new app's address and the resource files to fetch.
	/// </summary>
	public class GameUpdateCheck
	{
		public string latestAppUrl;
		public List<GameUpdateList> downloadList;
	}
}
