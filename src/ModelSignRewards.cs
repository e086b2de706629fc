/// <summary>
/// Row of the sign-in reward table (122): the count of each reward.
/// </summary>
public class ModelSignRewards
{
		public int SilverMoney;
		public int GoldMoney;
		public int SmallPower;
		public int MiddlePower;
		public int Hammer;
		public int AddFive;
		public int Refresh;
		public int LastStep;
		public int Change;
		public int MagicWand;
}
