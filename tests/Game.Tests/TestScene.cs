using System.IO;
using UnityEngine;

/// <summary>
/// Loads a scene as the example does, on a fresh engine and a fresh save folder.
/// </summary>
public static class TestScene
{
	public static void Load (string scene)
	{
		EngineHost.Reset ();
		EngineHost.PersistentDataPath = Path.Combine (Path.GetTempPath (), "game-tests", Path.GetRandomFileName ());
		EngineHost.SceneBuilder = Scenes.Build;
		EngineHost.LoadScene (scene);
		EngineHost.Frame (2);
	}
}
