// A plain stand-in for the Unity engine's API: GameObject (components, activation, lookup by name/tag, messages).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool template;
		bool activeSelfValue = true;

		public GameObject(string name) : this(name, true) { }

		internal GameObject(string name, bool register)
		{
			this.name = name;
			template = Runtime.loadingTemplate;
			transform = new Transform();
			transform.go = this;
			components.Add(transform);
			if (register && !template) Runtime.roots.Add(this);
		}

		public Transform transform { get; }
		public GameObject gameObject => this;
		/// <summary>
		/// Any string is accepted as a tag in this stub, while Unity throws when the tag is not
		/// defined in the project's tag list.
		/// </summary>
		public string tag { get; set; } = "Untagged";

		public bool activeSelf => activeSelfValue;

		public bool activeInHierarchy => !destroyed && activeSelfValue && (transform.parentT is null || transform.parentT.go.activeInHierarchy);

		/// <summary>Active in a running scene: lifecycle calls happen only then.</summary>
		internal bool alive => !destroyed && activeSelfValue && (transform.parentT is null ? !template && !Runtime.holding : transform.parentT.go.alive);

		public void SetActive(bool value)
		{
			if (activeSelfValue == value) return;
			activeSelfValue = value;
			Runtime.Refresh(this);
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public Component AddComponent(Type type)
		{
			foreach (RequireComponent rc in type.GetCustomAttributes(typeof(RequireComponent), true))
				foreach (Type need in rc.types)
					if (need != null && GetComponent(need) == null) AddComponent(need);
			var c = (Component)Activator.CreateInstance(type, true);
			c.go = this;
			components.Add(c);
			if (alive) Runtime.Sync(c);
			return c;
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components)
				if (c is T t) return t;
			return default;
		}

		public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);

		public T[] GetComponents<T>() => components.OfType<T>().ToArray();

		internal IEnumerable<GameObject> Tree(bool includeInactive)
		{
			if (!includeInactive && !activeInHierarchy) yield break;
			yield return this;
			foreach (Transform child in transform.children.ToArray())
				foreach (GameObject g in child.go.Tree(includeInactive)) yield return g;
		}

		public T GetComponentInChildren<T>() => Tree(false).Select(g => g.GetComponent<T>()).FirstOrDefault(c => c != null);

		public T[] GetComponentsInChildren<T>(bool includeInactive) => Tree(includeInactive).SelectMany(g => g.components.OfType<T>()).ToArray();

		public void SendMessage(string methodName) => SendMessage(methodName, null, SendMessageOptions.RequireReceiver);
		public void SendMessage(string methodName, object value) => SendMessage(methodName, value, SendMessageOptions.RequireReceiver);
		public void SendMessage(string methodName, SendMessageOptions options) => SendMessage(methodName, null, options);

		/// <summary>Calls the method (public or not, 0 or 1 parameter) on every script of this object.</summary>
		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			if (!activeInHierarchy) return;
			if (!Runtime.Send(this, methodName, value) && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		/// <summary>Finds an active object by name, or by path "a/b/c" (from a root first, else anywhere; "/a/b" only from a root).</summary>
		public static GameObject Find(string name)
		{
			if (!name.Contains('/'))
				return Runtime.SceneObjects(false).FirstOrDefault(g => g.name == name);
			string[] parts = name.Trim('/').Split('/');
			foreach (GameObject r in Runtime.roots.ToArray())
			{
				if (r.name != parts[0] || !r.activeInHierarchy) continue;
				Transform t = parts.Length == 1 ? r.transform : r.transform.Find(string.Join("/", parts, 1, parts.Length - 1));
				if (t != null && t.go.activeInHierarchy) return t.go;
			}
			if (name.StartsWith("/")) return null;
			return Runtime.SceneObjects(false).FirstOrDefault(g => EndsWithPath(g, parts));
		}

		static bool EndsWithPath(GameObject g, string[] parts)
		{
			Transform t = g.transform;
			for (int i = parts.Length - 1; i >= 0; i--, t = t.parentT)
				if (t is null || t.go.name != parts[i]) return false;
			return true;
		}

		/// <summary>
		/// A tag that is not defined gives null here, or the first object that carries it, while
		/// Unity throws for a tag that is not defined.
		/// </summary>
		public static GameObject FindWithTag(string tag) => Runtime.SceneObjects(false).FirstOrDefault(g => g.tag == tag);
	}
}
