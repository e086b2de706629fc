namespace TalviNia
{
	/// <summary>
	/// A server reply type; made and given the reply when it arrives, before its handler runs.
	/// </summary>
	public abstract class BaseServerMessage
	{
		public abstract void Parse (ServerResponse response);
	}
}
