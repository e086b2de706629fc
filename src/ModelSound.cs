/// <summary>
/// Row of the sound table (1); StopSceneSound 1 pauses the scene music while it shows.
/// </summary>
public class ModelSound
{
		public int StopSceneSound;
}
