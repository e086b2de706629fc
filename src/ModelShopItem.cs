/// <summary>
/// Row of the shop table (123).
/// </summary>
public class ModelShopItem
{
		public int Cost;
		public int Value;
}
