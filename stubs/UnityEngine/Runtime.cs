// A plain stand-in for the Unity engine's player loop: the scene, lifecycle calls, coroutines, Destroy, Instantiate.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	internal static class Runtime
	{
		internal static readonly List<GameObject> roots = new List<GameObject>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<(Object obj, float due)> destroys = new List<(Object, float)>();
		static readonly List<(string obj, string method, string arg, int frame)> messages = new List<(string, string, string, int)>();
		static readonly Dictionary<(Type, string), MethodInfo[]> methods = new Dictionary<(Type, string), MethodInfo[]>();
		internal static bool loadingTemplate, holding;
		internal static string pendingLevel;

		/// <summary>Scene objects, depth first; inactive ones only when asked.</summary>
		internal static IEnumerable<GameObject> SceneObjects(bool includeInactive) => roots.ToArray().SelectMany(r => r.Tree(includeInactive));

		// ---- reflection calls ----

		static MethodInfo[] Methods(Type type, string name)
		{
			if (methods.TryGetValue((type, name), out MethodInfo[] found)) return found;
			var list = new List<MethodInfo>();
			for (Type t = type; t != null && t != typeof(Object); t = t.BaseType)
				list.AddRange(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(m => m.Name == name && m.GetParameters().Length <= 1 && !m.IsGenericMethodDefinition));
			return methods[(type, name)] = list.ToArray();
		}

		/// <summary>Calls a method by name (0 or 1 parameter, preferring the count given); exceptions are logged as Unity does.</summary>
		internal static object Call(Component c, string name, bool hasArg, object arg, out bool found)
		{
			MethodInfo[] ms = Methods(c.GetType(), name);
			MethodInfo m = ms.FirstOrDefault(x => x.GetParameters().Length == (hasArg ? 1 : 0)) ?? ms.FirstOrDefault();
			found = m != null;
			if (m == null) return null;
			try
			{
				ParameterInfo[] ps = m.GetParameters();
				Type pt = ps.Length == 0 ? null : ps[0].ParameterType;
				if (pt != null && arg is IConvertible && !pt.IsInstanceOfType(arg)) arg = Convert.ChangeType(arg, pt, System.Globalization.CultureInfo.InvariantCulture);
				object[] args = pt == null ? null : new[] { arg ?? (ps[0].HasDefaultValue ? ps[0].DefaultValue : pt.IsValueType ? Activator.CreateInstance(pt) : null) };
				return m.Invoke(c, args);
			}
			catch (Exception e)
			{
				Debug.LogException(e is TargetInvocationException && e.InnerException != null ? e.InnerException : e);
				return null;
			}
		}

		static object Call(MonoBehaviour mb, string name) =>
			Methods(mb.GetType(), name).Any(m => m.GetParameters().Length == 0) ? Call(mb, name, false, null, out _) : null;

		internal static bool Send(GameObject go, string method, object value)
		{
			bool any = false;
			foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToArray())
			{
				if (mb.destroyed) continue;
				Call(mb, method, value != null, value, out bool found);
				any |= found;
			}
			return any;
		}

		// ---- lifecycle ----

		/// <summary>Brings a component's state in line with its object: Awake once, then OnEnable/OnDisable.</summary>
		internal static void Sync(Component c)
		{
			if (c.destroyed) return;
			bool alive = c.go.alive;
			MonoBehaviour mb = c as MonoBehaviour;
			if (alive && !c.awoken)
			{
				c.awoken = true;
				if (mb != null) Call(mb, "Awake");
				if (c.destroyed || !c.go.alive) return;
			}
			bool want = alive && (!(c is Behaviour b) || b.enabled);
			if (want && !c.live)
			{
				c.live = true;
				if (mb != null) Call(mb, "OnEnable");
			}
			else if (!want && c.live)
			{
				c.live = false;
				if (mb != null) Call(mb, "OnDisable");
			}
			if (!alive && mb != null) StopCoroutines(mb);
		}

		internal static void Refresh(GameObject go)
		{
			foreach (Component c in go.components.ToArray()) Sync(c);
			foreach (Transform t in go.transform.children.ToArray()) Refresh(t.go);
		}

		static List<MonoBehaviour> LiveScripts() =>
			SceneObjects(false).Where(g => g.alive).SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(m => m.live).ToList();

		internal static void Broadcast(string method, object arg)
		{
			foreach (MonoBehaviour mb in LiveScripts())
				if (Methods(mb.GetType(), method).Any(m => m.GetParameters().Length == 1)) Call(mb, method, true, arg, out _);
		}

		// ---- the frame ----

		internal static void Frame()
		{
			Time.Advance();
			Input.BeginFrame();
			GUILayout.BeginFrame();
			List<(string obj, string method, string arg, int frame)> due;
			lock (messages)
			{
				due = messages.Where(m => m.frame < Time.frameCount).ToList();
				messages.RemoveAll(m => m.frame < Time.frameCount);
			}
			foreach (var m in due)
			{
				GameObject go = GameObject.Find(m.obj);
				if (go == null) Debug.LogWarning("SendMessage: no object " + m.obj + " for " + m.method);
				else go.SendMessage(m.method, m.arg);
			}
			List<MonoBehaviour> scripts = LiveScripts();
			foreach (MonoBehaviour mb in scripts)
				if (mb.live && !mb.started && !mb.destroyed)
				{
					mb.started = true;
					if (Call(mb, "Start") is IEnumerator routine && mb.go.alive) StartCoroutine(mb, routine);
				}
			// No FixedUpdate phase runs in this stub, while Unity's loop can call FixedUpdate,
			// zero or more times, before Update each frame.
			RunPhase(scripts, "Update");
			StepCoroutines(false);
			RunPhase(scripts, "LateUpdate");
			RunPhase(LiveScripts(), "OnGUI");
			GUILayout.EndFrame();
			StepCoroutines(true);
			foreach (var d in destroys.Where(d => d.due <= Time.time).ToList())
			{
				destroys.Remove(d);
				DestroyNow(d.obj);
			}
			Input.EndFrame();
			if (pendingLevel != null)
			{
				string level = pendingLevel;
				pendingLevel = null;
				LoadScene(level);
			}
		}

		static void RunPhase(List<MonoBehaviour> scripts, string method)
		{
			foreach (MonoBehaviour mb in scripts)
				if (mb.live && mb.started && !mb.destroyed && mb.go.alive) Call(mb, method);
		}

		internal static void SendLater(string obj, string method, string arg)
		{
			lock (messages) messages.Add((obj, method, arg, Time.frameCount));
		}

		// ---- coroutines ----

		internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator routine)
		{
			if (routine == null) return null;
			if (!mb.go.alive)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + mb.name + "' is inactive!");
				return null;
			}
			var co = new Coroutine { owner = mb };
			co.stack.Push(routine);
			coroutines.Add(co);
			Step(co);
			return co;
		}

		/// <summary>Runs the coroutine up to its next yield; nested IEnumerators run inside it.</summary>
		static void Step(Coroutine co)
		{
			co.frame = Time.frameCount;
			co.wait = null;
			while (!co.done)
			{
				IEnumerator top = co.stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e) { Debug.LogException(e); co.done = true; break; }
				if (co.done) break;
				if (!more)
				{
					co.stack.Pop();
					if (co.stack.Count > 0) continue;
					co.done = true;
					foreach (Coroutine parent in coroutines.ToArray())
						if (!parent.done && parent.wait == co) Step(parent);
					return;
				}
				object y = top.Current;
				if (y is IEnumerator nested) { co.stack.Push(nested); continue; }
				co.wait = y;
				if (y is WaitForSeconds w) co.until = Time.time + w.seconds;
				return;
			}
		}

		static bool Ready(Coroutine co, bool endOfFrame)
		{
			object w = co.wait;
			if (w is WaitForEndOfFrame) return endOfFrame;
			if (endOfFrame || co.frame >= Time.frameCount) return false;
			if (w is WaitForSeconds) return Time.time >= co.until;
			if (w is WWW www) return www.isDone;
			if (w is Coroutine c) return c.done;
			return true;
		}

		static void StepCoroutines(bool endOfFrame)
		{
			foreach (Coroutine co in coroutines.ToArray())
			{
				if (co.owner.destroyed) co.done = true;
				if (!co.done && Ready(co, endOfFrame)) Step(co);
			}
			coroutines.RemoveAll(c => c.done);
		}

		internal static void StopCoroutines(MonoBehaviour mb)
		{
			foreach (Coroutine co in coroutines)
				if (ReferenceEquals(co.owner, mb)) co.done = true;
		}

		// ---- destroy ----

		internal static void Destroy(Object obj, float t)
		{
			if ((object)obj != null) destroys.Add((obj, Time.time + t));
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj.destroyed) return;
			if (obj is GameObject go)
			{
				Kill(go);
				if (go.transform.parentT is null) roots.Remove(go); else go.transform.parentT.children.Remove(go.transform);
			}
			else if (obj is Transform) Debug.LogError("Destroying the transform component is not allowed.");
			else if (obj is Component c)
			{
				KillComponent(c);
				c.go.components.Remove(c);
			}
			else obj.destroyed = true;
		}

		static void Kill(GameObject go)
		{
			foreach (Component c in go.components.ToArray()) KillComponent(c);
			go.destroyed = true;
			foreach (Transform t in go.transform.children.ToArray()) Kill(t.go);
		}

		static void KillComponent(Component c)
		{
			if (c.destroyed) return;
			MonoBehaviour mb = c as MonoBehaviour;
			if (c.live) { c.live = false; if (mb != null) Call(mb, "OnDisable"); }
			if (c.awoken && mb != null) Call(mb, "OnDestroy");
			c.destroyed = true;
			if (mb != null) StopCoroutines(mb);
		}

		// ---- scenes ----

		internal static void LoadScene(string name)
		{
			// Every root is destroyed here with no exemption, while Unity keeps objects marked
			// with DontDestroyOnLoad across a scene load.
			foreach (GameObject r in roots.ToArray()) DestroyNow(r);
			Application.loadedLevelName = name;
			holding = true;
			try { EngineHost.SceneBuilder?.Invoke(name); }
			finally { holding = false; }
			foreach (GameObject r in roots.ToArray()) Refresh(r);
		}

		internal static void Reset()
		{
			foreach (GameObject r in roots.ToArray()) MarkDestroyed(r);
			roots.Clear();
			coroutines.Clear();
			destroys.Clear();
			lock (messages) messages.Clear();
			pendingLevel = null;
			holding = loadingTemplate = false;
			Application.loadedLevelName = string.Empty;
			Time.Reset();
			Input.Reset();
			GUILayout.Reset();
			Resources.cache.Clear();
		}

		static void MarkDestroyed(GameObject go)
		{
			go.destroyed = true;
			foreach (Component c in go.components) c.destroyed = true;
			foreach (Transform t in go.transform.children) MarkDestroyed(t.go);
		}

		// ---- instantiate ----

		/// <summary>Copies the hierarchy with its components (fields copied shallowly; references into the copied hierarchy point at the copies).</summary>
		internal static Object Clone(Object original)
		{
			if ((object)original == null) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject src = original as GameObject ?? (original as Component)?.go;
			if (src == null)
			{
				Object copy = original.ShallowCopy();
				copy.destroyed = false;
				copy.name = original.name + "(Clone)";
				return copy;
			}
			var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			bool was = loadingTemplate;
			loadingTemplate = false;
			GameObject root;
			try { root = CopyTree(src, map); }
			finally { loadingTemplate = was; }
			foreach (Component c in map.Values.OfType<Component>())
				if (!(c is Transform)) Remap(c, map);
			root.name = src.name + "(Clone)";
			roots.Add(root);
			Refresh(root);
			return map[original];
		}

		static GameObject CopyTree(GameObject src, Dictionary<Object, Object> map)
		{
			var go = new GameObject(src.name, false) { tag = src.tag };
			if (!src.activeSelf) go.SetActive(false);
			Transform t = go.transform, st = src.transform;
			t.localPosition = st.localPosition;
			t.localScale = st.localScale;
			t.localEulerAngles = st.localEulerAngles;
			map[src] = go;
			map[st] = t;
			foreach (Component c in src.components)
			{
				if (c is Transform || c.destroyed) continue;
				// MemberwiseClone copies every field, private and non-serialized ones included.
				// Objects held in fields that are not engine objects, arrays or List<T> stay
				// shared with the original. Unity's Instantiate copies serialized data instead, so
				// non-serialized fields start from their initializers and serializable plain
				// classes become separate copies.
				var copy = (Component)c.ShallowCopy();
				copy.go = go;
				copy.destroyed = copy.awoken = copy.live = copy.started = false;
				go.components.Add(copy);
				map[c] = copy;
			}
			foreach (Transform child in st.children)
				((GameObject)CopyTree(child.go, map)).transform.SetParentRaw(t);
			return go;
		}

		static void Remap(Component c, Dictionary<Object, Object> map)
		{
			for (Type t = c.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object v = f.GetValue(c);
					if (v is Object o && map.TryGetValue(o, out Object n)) f.SetValue(c, n);
					else if (v is Array a)
					{
						var copy = (Array)a.Clone();
						for (int i = 0; i < copy.Length; i++)
							if (copy.GetValue(i) is Object e && map.TryGetValue(e, out Object ne)) copy.SetValue(ne, i);
						f.SetValue(c, copy);
					}
					else if (v is IList l && v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>))
					{
						var copy = (IList)Activator.CreateInstance(v.GetType());
						foreach (object e in l) copy.Add(e is Object eo && map.TryGetValue(eo, out Object ne) ? ne : e);
						f.SetValue(c, copy);
					}
				}
		}

		// ---- cameras ----

		internal static Camera MainCamera()
		{
			Camera[] cams = SceneObjects(false).SelectMany(g => g.components.OfType<Camera>()).Where(c => c.enabled && !c.destroyed).ToArray();
			// With no enabled camera tagged MainCamera, this falls back to the first enabled
			// camera, while Unity's Camera.main gives null in that case.
			return cams.FirstOrDefault(c => c.go.tag == "MainCamera") ?? cams.FirstOrDefault();
		}
	}
}
