/// <summary>
/// Table ids, as DataTableDefine.
/// </summary>
public enum DataTableType
{
		System = 2,
		Effect = 116,
}
