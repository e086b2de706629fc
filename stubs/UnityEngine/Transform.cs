// A plain stand-in for the Unity engine's API: Transform (hierarchy and plain positions; rotation and scale do not affect positions).
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component
	{
		internal Transform parentT;
		internal readonly List<Transform> children = new List<Transform>();

		internal Transform() { }

		public Vector3 localPosition { get; set; }
		public Vector3 localScale { get; set; } = Vector3.one;
		public Vector3 localEulerAngles { get; set; }

		/// <summary>The parent's position plus the local position.</summary>
		public Vector3 position
		{
			get { return parentT is null ? localPosition : parentT.position + localPosition; }
			set { localPosition = parentT is null ? value : value - parentT.position; }
		}

		public void Rotate(Vector3 eulerAngles)
		{
			Vector3 e = localEulerAngles + eulerAngles;
			localEulerAngles = new Vector3(Mathf.Repeat(e.x, 360f), Mathf.Repeat(e.y, 360f), Mathf.Repeat(e.z, 360f));
		}

		/// <summary>Setting it keeps the local position, moves the object in the hierarchy and runs OnEnable/OnDisable as needed.</summary>
		public Transform parent
		{
			get { return parentT; }
			set
			{
				if (ReferenceEquals(value, parentT)) return;
				SetParentRaw(value);
				Runtime.Refresh(go);
			}
		}

		internal void SetParentRaw(Transform p)
		{
			if (parentT is null) Runtime.roots.Remove(go); else parentT.children.Remove(this);
			parentT = p;
			if (p is not null) p.children.Add(this);
			else if (!go.template && !go.destroyed) Runtime.roots.Add(go);
		}

		public Transform root { get { Transform t = this; while (t.parentT is not null) t = t.parentT; return t; } }
		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];

		/// <summary>Finds a descendant by a relative path "a/b" (inactive ones too).</summary>
		public Transform Find(string name)
		{
			Transform t = this;
			foreach (string part in name.Split('/'))
			{
				t = t.children.Find(c => c.go.name == part);
				if (t is null) return null;
			}
			return t;
		}

		public Transform FindChild(string name) => Find(name);
	}
}
