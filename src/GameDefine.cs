public class GameDefine
{
		/// <summary>
		/// URL of the folder that holds the resource folder "res/"; DynamicNetManager sets it.
		/// </summary>
		public static string PLATFORM_ASSET_PATH = string.Empty;
}
