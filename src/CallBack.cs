/// <summary>
/// A holder class for a parameterless callback delegate type.
/// </summary>
public class CallBack
{
		public delegate void Callback ();
}
