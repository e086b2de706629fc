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
		public static int frameCount { get; private set; }

		internal static void Advance()
		{
			frameCount++;
			deltaTime = Step * timeScale;
			time += deltaTime;
			unscaledDeltaTime = Step;
		}

		internal static void Reset()
		{
			time = deltaTime = unscaledDeltaTime = 0f;
			timeScale = 1f;
			frameCount = 0;
		}
	}

	public enum KeyCode
	{
		Escape = 27, Space = 32, W = 119
	}

	/// <summary>Keys pressed by the host (EngineHost.PressKey) are down during the next frame only.</summary>
	public static class Input
	{
		static readonly HashSet<KeyCode> pending = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
		public static bool GetKeyDown(KeyCode key) => down.Contains(key);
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
		public static void LogWarning(object message) => Console.WriteLine("Warning: " + Text(message));
		public static void LogError(object message) => Console.WriteLine("Error: " + Text(message));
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

		public static NetworkReachability internetReachability { get; } = NetworkReachability.ReachableViaLocalAreaNetwork;

		public static void OpenURL(string url) => Console.WriteLine("OpenURL: " + url);

		/// <summary>Writes a blank placeholder file under persistentDataPath.</summary>
		public static void CaptureScreenshot(string filename)
		{
			string file = Path.Combine(persistentDataPath, filename);
			File.WriteAllBytes(file, Array.Empty<byte>());
			Console.WriteLine("CaptureScreenshot: " + file);
		}
	}

	public static class Screen
	{
		public static int width { get; } = 1280;
		public static int height { get; } = 720;
	}

	public static class SystemInfo
	{
		/// <summary>Stable per machine: a hash of the machine name.</summary>
		public static string deviceUniqueIdentifier =>
			Convert.ToHexString(SHA1.HashData(Encoding.UTF8.GetBytes(Environment.MachineName))).ToLowerInvariant();
	}
}
