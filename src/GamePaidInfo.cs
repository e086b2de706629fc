/*
 * Carries a payment's money, order id, status, description and server id.
 */
namespace TalviNia
{
	public class GamePaidInfo
	{
		public int money;
		public string orderId;
		public int orderStatus;
		public string orderDesc;
		public string serverId;
	}
}
