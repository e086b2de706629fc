// A plain stand-in for the Unity engine's API: the base of every engine object (name, Instantiate, Destroy, null checks).
namespace UnityEngine
{
	public class Object
	{
		string objectName = string.Empty;
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		internal Object ShallowCopy() => (Object)MemberwiseClone();

		static bool IsNull(Object o) => (object)o == null || o.destroyed;

		public static implicit operator bool(Object o) => !IsNull(o);

		public static bool operator ==(Object a, Object b)
		{
			bool an = IsNull(a), bn = IsNull(b);
			return an || bn ? an && bn : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) => !(a == b);

		public override bool Equals(object other) => other == null ? IsNull(this) : other is Object o && this == o;

		public override int GetHashCode() => base.GetHashCode();

		public override string ToString() => name + " (" + GetType().FullName + ")";

		public static Object Instantiate(Object original) => Runtime.Clone(original);

		public static T Instantiate<T>(T original) where T : Object => (T)Runtime.Clone(original);

		/// <summary>Destroys the object at the end of the frame, or t seconds (game time) later.</summary>
		public static void Destroy(Object obj, float t = 0f) => Runtime.Destroy(obj, t);

		public static void DestroyObject(Object obj, float t = 0f) => Runtime.Destroy(obj, t);
	}
}
