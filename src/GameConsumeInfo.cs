/*
 * Holds an item's id, count, type, price and paid type.
 */
namespace TalviNia
{
	public class GameConsumeInfo
	{
		public int itemId;
		public int itemCount;
		public int itemType;
		public int price;
		public int paidType;
	}
}
