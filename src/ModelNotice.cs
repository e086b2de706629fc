/// <summary>
/// Row of the notice table (127): type 1 text, type 2 image imgId opening TextureUrl.
/// </summary>
public class ModelNotice
{
		public int type;
		public string imgId;
		public string TextureUrl;
}
