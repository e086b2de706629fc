// A plain stand-in for the Unity engine's prefab assets: reads the project's plain-text .prefab format into a template hierarchy.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// One object a line, two spaces of indent a level: "Name: Component, Component". A line "field = value" one level
	/// deeper than an object sets a public field or property of one of its components (number, text, true/false, enum
	/// name, vector "x y z", or for object references the name or relative path of an object in the prefab; arrays take
	/// names separated by commas); "active" and "tag" set the object's own. Afterwards every public
	/// GameObject/Transform/Component field still null is filled from the object of the same name (below the
	/// component's object first, then anywhere in the prefab).
	/// </summary>
	internal static class PrefabLoader
	{
		static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();
		const BindingFlags PublicInstance = BindingFlags.Public | BindingFlags.Instance;

		internal static GameObject Load(string file, string rootName)
		{
			bool was = Runtime.loadingTemplate;
			Runtime.loadingTemplate = true;
			try { return Parse(file, rootName); }
			finally { Runtime.loadingTemplate = was; }
		}

		static GameObject Parse(string file, string rootName)
		{
			var stack = new List<GameObject>();
			var refs = new List<Action<GameObject>>();
			GameObject root = null;
			string[] lines = File.ReadAllLines(file);
			for (int i = 0; i < lines.Length; i++)
			{
				string raw = lines[i].TrimEnd();
				string text = raw.TrimStart(' ');
				if (text.Length == 0 || text.StartsWith("#")) continue;
				int depth = (raw.Length - text.Length) / 2;
				string where = file + ":" + (i + 1);
				int eq = text.IndexOf('=');
				if (eq > 0 && IsIdentifier(text.Substring(0, eq).Trim()))
				{
					if (depth < 1 || depth > stack.Count) throw new FormatException(where + ": a field line must be one level below its object");
					SetField(stack[depth - 1], text.Substring(0, eq).Trim(), text.Substring(eq + 1).Trim(), refs, where);
					continue;
				}
				int colon = text.IndexOf(':');
				if (colon < 0 || depth > stack.Count || (depth == 0 && root != null)) throw new FormatException(where + ": expected \"Name: Components\" at a valid indent");
				var go = new GameObject(text.Substring(0, colon).Trim(), false);
				if (depth == 0) root = go; else go.transform.SetParentRaw(stack[depth - 1].transform);
				stack.RemoveRange(depth, stack.Count - depth);
				stack.Add(go);
				foreach (string part in text.Substring(colon + 1).Split(','))
				{
					string typeName = part.Trim();
					if (typeName.Length == 0) continue;
					go.AddComponent(FindType(typeName) ?? throw new FormatException(where + ": unknown component " + typeName));
				}
			}
			if (root == null) throw new FormatException(file + ": no object");
			root.name = rootName;
			foreach (Action<GameObject> r in refs) r(root);
			Wire(root);
			return root;
		}

		static bool IsIdentifier(string s) => s.Length > 0 && !char.IsDigit(s[0]) && s.All(c => char.IsLetterOrDigit(c) || c == '_');

		static void SetField(GameObject go, string field, string value, List<Action<GameObject>> refs, string where)
		{
			if (field == "active") { go.SetActive(bool.Parse(value)); return; }
			if (field == "tag") { go.tag = value; return; }
			foreach (Component c in go.components)
			{
				FieldInfo f = c.GetType().GetField(field, PublicInstance);
				PropertyInfo p = f == null ? c.GetType().GetProperty(field, PublicInstance) : null;
				if (f == null && (p == null || p.GetSetMethod() == null)) continue;
				Type type = f != null ? f.FieldType : p.PropertyType;
				Action<object> assign = v => { if (f != null) f.SetValue(c, v); else p.SetValue(c, v); };
				Type element = type.IsArray ? type.GetElementType() : type;
				if (typeof(Object).IsAssignableFrom(element) && element != typeof(Object))
				{
					refs.Add(root =>
					{
						Object[] found = value.Split(',').Select(n => FindRef(root, n.Trim(), element) ?? throw new FormatException(where + ": no " + element.Name + " named " + n.Trim())).ToArray();
						if (!type.IsArray) { assign(found[0]); return; }
						Array arr = Array.CreateInstance(element, found.Length);
						Array.Copy(found, arr, found.Length);
						assign(arr);
					});
					return;
				}
				try { assign(Convert(value, type)); }
				catch (Exception e) when (!(e is FormatException)) { throw new FormatException(where + ": cannot set " + field + " to " + value, e); }
				return;
			}
			throw new FormatException(where + ": no component of " + go.name + " has a public field " + field);
		}

		static object Convert(string v, Type t)
		{
			if (t == typeof(string)) return v;
			if (t == typeof(bool)) return bool.Parse(v);
			if (t.IsEnum) return Enum.Parse(t, v);
			float[] f = v.Split(new[] { ' ', ',', '(', ')' }, StringSplitOptions.RemoveEmptyEntries)
				.Select(s => float.Parse(s, CultureInfo.InvariantCulture)).ToArray();
			float At(int i) => i < f.Length ? f[i] : 0f;
			if (t == typeof(Vector2)) return new Vector2(At(0), At(1));
			if (t == typeof(Vector3)) return new Vector3(At(0), At(1), At(2));
			if (t == typeof(Vector4)) return new Vector4(At(0), At(1), At(2), At(3));
			if (t == typeof(Color)) return new Color(At(0), At(1), At(2), f.Length > 3 ? f[3] : 1f);
			return System.Convert.ChangeType(v, t, CultureInfo.InvariantCulture);
		}

		/// <summary>An object of the prefab by name (or by a path relative to the root), as that type.</summary>
		static Object FindRef(GameObject root, string name, Type type)
		{
			IEnumerable<GameObject> candidates = name.Contains('/')
				? new[] { root.transform.Find(name)?.go }.Where(g => g != null)
				: root.Tree(true).Where(g => g.name == name);
			return candidates.Select(g => As(g, type)).FirstOrDefault(o => o != null);
		}

		static Object As(GameObject g, Type type) =>
			type == typeof(GameObject) ? g : type == typeof(Transform) ? g.transform : g.GetComponent(type);

		static void Wire(GameObject root)
		{
			foreach (GameObject g in root.Tree(true).ToList())
				foreach (Component c in g.components)
					foreach (FieldInfo f in c.GetType().GetFields(PublicInstance))
					{
						Type t = f.FieldType;
						if (f.IsDefined(typeof(NonSerializedAttribute)) || !(t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t)) || f.GetValue(c) != null) continue;
						Object found = g.Tree(true).Concat(root.Tree(true)).Where(x => x.name == f.Name).Select(x => As(x, t)).FirstOrDefault(o => o != null);
						if (found != null) f.SetValue(c, found);
					}
		}

		/// <summary>A component class by its simple name, from any loaded assembly that uses the engine.</summary>
		static Type FindType(string name)
		{
			if (types.TryGetValue(name, out Type known)) return known;
			foreach (Assembly asm in AppDomain.CurrentDomain.GetAssemblies())
			{
				if (asm != typeof(Component).Assembly && !asm.GetReferencedAssemblies().Any(a => a.Name == "UnityEngine")) continue;
				Type[] all;
				try { all = asm.GetTypes(); }
				catch (ReflectionTypeLoadException e) { all = e.Types; }
				Type t = all.FirstOrDefault(x => x != null && x.Name == name && !x.IsAbstract && typeof(Component).IsAssignableFrom(x) && x != typeof(Transform));
				if (t != null) return types[name] = t;
			}
			return null;
		}
	}
}
