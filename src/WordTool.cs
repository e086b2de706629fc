/// <summary>
/// The game's texts by id, from the word table (101).
/// </summary>
public class WordTool : NorberoEngine.Singleton<WordTool>
{
		/// <summary>
		/// An unknown id gives an empty text.
		/// </summary>
		public string GetWord (int id)
		{
				ModelWord word = NorberoEngine.Singleton<NorberoEngine.DataManager>.Instance.GetModel<ModelWord> (DataTableDefine.TABLE_WORD_ASSET, id);
				return word == null ? string.Empty : word.Word;
		}
}
