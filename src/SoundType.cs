/// <summary>
/// Row ids of the sound table (1).
/// </summary>
public enum SoundType
{
		Panel_DiamondDeficiency = 1,
}
