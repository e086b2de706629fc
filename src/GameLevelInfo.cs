/*
 * Declares a level info type that has no fields.
 */
namespace TalviNia
{
	public class GameLevelInfo
	{
	}
}
