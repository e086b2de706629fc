/// <summary>
/// Row of the effect table (116): the effect's asset path.
/// </summary>
public class ModelEffect
{
		public string ObjName;
}
