/// <summary>
/// Table ids by model, as DataTableDefine.
/// </summary>
public enum EnumModelName
{
		EM_SHOP_ITEM = 123,
		EM_BUY_ID = 158,
}
