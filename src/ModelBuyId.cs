/// <summary>
/// Row of the purchase id table (158): the billing codes of each carrier and the price.
/// </summary>
public class ModelBuyId
{
		public int ID;
		public string CodeId;
		public string CodeIdCM;
		public string CodeIdCU;
		public string CodeIdCT2;
		public string ProduceName;
		public string ProduceSummary;
		public int Money;
}
