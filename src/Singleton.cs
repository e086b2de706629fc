namespace NorberoEngine
{
	/// <summary>
	/// One shared instance of T, made on first use; classes derive from it so T.Instance works.
	/// </summary>
	public class Singleton<T> where T : new()
	{
		private static T instance;

		public static T Instance {
			get {
				if (instance == null)
					instance = new T ();
				return instance;
			}
		}
	}
}
