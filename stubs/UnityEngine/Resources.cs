// A plain stand-in for the Unity engine's Resources and TextAsset: Resources/<path>.prefab and Resources/<path>.txt next to the program.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public class TextAsset : Object
	{
		readonly byte[] data;
		public TextAsset(string text) : this(Encoding.UTF8.GetBytes(text)) { }
		internal TextAsset(byte[] data) { this.data = data; }

		public string text
		{
			get
			{
				int skip = data.Length >= 3 && data[0] == 0xEF && data[1] == 0xBB && data[2] == 0xBF ? 3 : 0;
				return Encoding.UTF8.GetString(data, skip, data.Length - skip);
			}
		}

		public override string ToString() => text;
	}

	public static class Resources
	{
		internal static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();

		/// <summary>AppContext.BaseDirectory + "Resources".</summary>
		internal static string Folder => Path.Combine(AppContext.BaseDirectory, "Resources");

		public static Object Load(string path) => Load(path, typeof(Object));

		public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;

		/// <summary>A .prefab gives a GameObject template (not in the scene, loaded once per path); a .txt a TextAsset; else null.</summary>
		public static Object Load(string path, Type systemTypeInstance)
		{
			if (string.IsNullOrEmpty(path)) return null;
			string file = Path.Combine(Folder, path);
			string assetName = Path.GetFileName(path);
			if (systemTypeInstance.IsAssignableFrom(typeof(GameObject)) && File.Exists(file + ".prefab"))
				return Cached("prefab:" + path, () => PrefabLoader.Load(file + ".prefab", assetName));
			if (systemTypeInstance.IsAssignableFrom(typeof(TextAsset)) && File.Exists(file + ".txt"))
				return Cached("text:" + path, () => new TextAsset(File.ReadAllBytes(file + ".txt")) { name = assetName });
			return null;
		}

		static Object Cached(string key, Func<Object> load)
		{
			if (!cache.TryGetValue(key, out Object o) || !o) cache[key] = o = load();
			return o;
		}
	}
}
