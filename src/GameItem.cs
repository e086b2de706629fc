/*
 * An item id and count, as listed in GameProduce.produceList.
 */
namespace TalviNia
{
	public class GameItem
	{
		public int itemId;
		public int itemCount;
	}
}
