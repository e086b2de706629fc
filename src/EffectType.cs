/// <summary>
/// Row ids of the effect table (116).
/// </summary>
public enum EffectType
{
		Effect_Skip_Left = 1,
}
