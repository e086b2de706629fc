// A plain stand-in for the Unity engine's API: Transform (hierarchy and plain positions; rotation and scale do not affect positions).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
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

		public Vector3 eulerAngles
		{
			get { return parentT is null ? localEulerAngles : parentT.eulerAngles + localEulerAngles; }
			set { localEulerAngles = parentT is null ? value : value - parentT.eulerAngles; }
		}

		public Quaternion localRotation { get { return Quaternion.Euler(localEulerAngles); } set { localEulerAngles = value.eulerAngles; } }
		public Quaternion rotation { get { return Quaternion.Euler(eulerAngles); } set { eulerAngles = value.eulerAngles; } }

		public void Rotate(Vector3 eulerAngles) => localEulerAngles = Quaternion.Euler(localEulerAngles + eulerAngles).eulerAngles;
		public void Rotate(float xAngle, float yAngle, float zAngle) => Rotate(new Vector3(xAngle, yAngle, zAngle));

		/// <summary>Setting it keeps the local position, moves the object in the hierarchy and runs OnEnable/OnDisable as needed.</summary>
		public Transform parent { get { return parentT; } set { SetParent(value); } }

		public void SetParent(Transform p) => SetParent(p, true);

		public void SetParent(Transform p, bool worldPositionStays)
		{
			if (ReferenceEquals(p, parentT)) return;
			SetParentRaw(p);
			Runtime.Refresh(go);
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
		public bool IsChildOf(Transform p) { for (Transform t = this; t is not null; t = t.parentT) if (ReferenceEquals(t, p)) return true; return false; }
		public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();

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
