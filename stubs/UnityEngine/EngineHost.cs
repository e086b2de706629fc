// A plain stand-in for what the Unity player does itself: the host program's handle on scenes, frames, input and device messages.
using System;
using System.IO;

namespace UnityEngine
{
	public static class EngineHost
	{
		/// <summary>Builds the objects of a scene by name. Lifecycle calls wait until it returns, as Unity awakes a loaded scene.</summary>
		public static Action<string> SceneBuilder;

		/// <summary>Where PlayerPrefs and Application.persistentDataPath live; default "persistent" under the current directory.</summary>
		public static string PersistentDataPath { get; set; } = Path.Combine(Directory.GetCurrentDirectory(), "persistent");

		/// <summary>The root objects of the current scene.</summary>
		public static GameObject[] Roots => Runtime.roots.ToArray();

		/// <summary>Destroys the current scene's objects, sets Application.loadedLevelName and calls SceneBuilder.</summary>
		public static void LoadScene(string name) => Runtime.LoadScene(name);

		/// <summary>Runs n frames of 1/30 s each.</summary>
		public static void Frame(int n = 1) { for (int i = 0; i < n; i++) Runtime.Frame(); }

		/// <summary>Input.GetKeyDown(key) is true during the next frame.</summary>
		public static void PressKey(KeyCode key) => Input.Press(key);

		/// <summary>GUILayout.Button(text) returns true during the next frame's OnGUI.</summary>
		public static void ClickGui(string text) => GUILayout.Click(text);

		/// <summary>SendMessage(method, arg) to GameObject.Find(objectName) on a later frame, as UnitySendMessage does.</summary>
		public static void SendLater(string objectName, string method, string arg) => Runtime.SendLater(objectName, method, arg);

		/// <summary>Calls OnApplicationPause(paused) on every running script.</summary>
		public static void SetPause(bool paused) => Runtime.Broadcast("OnApplicationPause", paused);

		/// <summary>Calls OnApplicationFocus(focused) on every running script.</summary>
		public static void SetFocus(bool focused) => Runtime.Broadcast("OnApplicationFocus", focused);

		/// <summary>For tests: drops every scene object and pending message, key and click; resets time.</summary>
		public static void Reset() => Runtime.Reset();
	}
}
