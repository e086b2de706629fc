/// <summary>
/// Row of the word table (101).
/// </summary>
public class ModelWord
{
		public string Word;
}
