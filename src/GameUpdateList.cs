/*
 * One resource file to fetch, with its address and MD5, as listed by GameUpdateCheck.downloadList.
 */
namespace TalviNia
{
	public class GameUpdateList
	{
		public string fileUrl;
		public string fileMD5;
	}
}
