using System.Collections.Generic;

namespace TalviNia
{
	/// <summary>
	/// Items granted to the player, with the reason code.
	/// </summary>
	public class GameProduce
	{
		public string reasonId;
		public List<GameItem> produceList = new List<GameItem> ();
	}
}
