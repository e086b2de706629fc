/// <summary>
/// Row of the system table (2).
/// </summary>
public class ModelSystem
{
		public int MAXPhysical;
}
