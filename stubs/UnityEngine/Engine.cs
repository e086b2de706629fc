// A plain stand-in for the Unity engine's API: Time, Input, KeyCode, GUILayout, Debug, Application, Screen, SystemInfo.
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace UnityEngine
{
	/// <summary>Simulated time: each frame is 1/30 s; deltaTime and time are scaled by timeScale.</summary>
	public static class Time
	{
		internal const float Step = 1f / 30f;
		public static float time { get; private set; }
		public static float deltaTime { get; private set; }
		public static float timeScale { get; set; } = 1f;
		public static float unscaledDeltaTime { get; private set; }
		public static float realtimeSinceStartup { get; private set; }
		public static int frameCount { get; private set; }

		internal static void Advance()
		{
			frameCount++;
			deltaTime = Step * timeScale;
			time += deltaTime;
			unscaledDeltaTime = Step;
			realtimeSinceStartup += Step;
		}

		internal static void Reset()
		{
			time = deltaTime = unscaledDeltaTime = realtimeSinceStartup = 0f;
			timeScale = 1f;
			frameCount = 0;
		}
	}

	public enum KeyCode
	{
		None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
		Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		UpArrow = 273, DownArrow, RightArrow, LeftArrow, Home = 278, Menu = 319, Mouse0 = 323, Mouse1, Mouse2
	}

	/// <summary>Keys pressed by the host (EngineHost.PressKey) are down during the next frame only.</summary>
	public static class Input
	{
		static readonly HashSet<KeyCode> pending = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
		public static bool GetKeyDown(KeyCode key) => down.Contains(key);
		public static bool GetKey(KeyCode key) => down.Contains(key);
		public static bool anyKeyDown => down.Count > 0;
		internal static void Press(KeyCode key) => pending.Add(key);
		internal static void BeginFrame() { down.UnionWith(pending); pending.Clear(); }
		internal static void EndFrame() => down.Clear();
		internal static void Reset() { pending.Clear(); down.Clear(); }
	}

	public sealed class GUILayoutOption { }

	/// <summary>Button returns true once for a text clicked by the host (EngineHost.ClickGui) during the next frame's OnGUI.</summary>
	public static class GUILayout
	{
		static readonly List<string> pending = new List<string>(), clicks = new List<string>();
		public static bool Button(string text, params GUILayoutOption[] options) => clicks.Remove(text);
		public static GUILayoutOption Width(float width) => new GUILayoutOption();
		public static GUILayoutOption Height(float height) => new GUILayoutOption();
		internal static void Click(string text) => pending.Add(text);
		internal static void BeginFrame() { clicks.AddRange(pending); pending.Clear(); }
		internal static void EndFrame() => clicks.Clear();
		internal static void Reset() { pending.Clear(); clicks.Clear(); }
	}

	/// <summary>Writes to standard output.</summary>
	public static class Debug
	{
		static string Text(object message) => message == null ? "Null" : message.ToString();
		public static void Log(object message) => Console.WriteLine(Text(message));
		public static void Log(object message, Object context) => Log(message);
		public static void LogWarning(object message) => Console.WriteLine("Warning: " + Text(message));
		public static void LogWarning(object message, Object context) => LogWarning(message);
		public static void LogError(object message) => Console.WriteLine("Error: " + Text(message));
		public static void LogError(object message, Object context) => LogError(message);
		public static void LogException(Exception exception) => LogError(exception);
	}

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		public static string loadedLevelName { get; internal set; } = string.Empty;

		/// <summary>Loads the scene at the end of the current frame (EngineHost.LoadScene).</summary>
		public static void LoadLevel(string name) => Runtime.pendingLevel = name;

		public static string persistentDataPath { get { Directory.CreateDirectory(EngineHost.PersistentDataPath); return EngineHost.PersistentDataPath; } }
		public static string streamingAssetsPath => Path.Combine(AppContext.BaseDirectory, "StreamingAssets");
		public static string dataPath => AppContext.BaseDirectory.TrimEnd('/', '\\');

		/// <summary>Settable by the host; ReachableViaLocalAreaNetwork by default.</summary>
		public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;

		public static void OpenURL(string url) => Console.WriteLine("OpenURL: " + url);

		/// <summary>Writes a blank placeholder file under persistentDataPath.</summary>
		public static void CaptureScreenshot(string filename)
		{
			string file = Path.Combine(persistentDataPath, filename);
			File.WriteAllBytes(file, Array.Empty<byte>());
			Console.WriteLine("CaptureScreenshot: " + file);
		}

		public static void Quit() => Console.WriteLine("Quit");
	}

	public static class Screen
	{
		public static int width { get; set; } = 1280;
		public static int height { get; set; } = 720;
	}

	public static class SystemInfo
	{
		/// <summary>Stable per machine: a hash of the machine name.</summary>
		public static string deviceUniqueIdentifier =>
			Convert.ToHexString(SHA1.HashData(Encoding.UTF8.GetBytes(Environment.MachineName))).ToLowerInvariant();
	}
}
