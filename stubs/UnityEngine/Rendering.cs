// A plain stand-in for the Unity engine's rendering types: they hold their settings and draw nothing.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum TextureWrapMode { Repeat, Clamp }

	public class Camera : Behaviour
	{
		/// <summary>The first enabled camera tagged "MainCamera", else the first enabled camera.</summary>
		public static Camera main => Runtime.MainCamera();
		public static Camera mainCamera => Runtime.MainCamera();
		public float orthographicSize { get; set; } = 5f;
		public int cullingMask { get; set; } = -1;
		public RenderTexture targetTexture { get; set; }
		public void Render() { }
		public void RenderWithShader(Shader shader, string replacementTag) { }
	}

	public class Renderer : Component
	{
		Material shared;
		bool instanced;
		public bool enabled { get; set; } = true;

		public Material sharedMaterial => shared ??= new Material(Shader.Find("Diffuse"));

		/// <summary>Like Unity, the first read gives this renderer its own copy of the shared material.</summary>
		public Material material
		{
			get
			{
				if (!instanced) { shared = new Material(sharedMaterial); instanced = true; }
				return shared;
			}
		}
	}

	public class Shader : Object
	{
		public static Shader Find(string name) => new Shader { name = name };
	}

	public class Material : Object
	{
		readonly Dictionary<string, object> properties = new Dictionary<string, object>();
		public Shader shader { get; set; }
		public Material(Shader shader) { this.shader = shader; name = shader?.name ?? string.Empty; }
		public Material(Material source) : this(source.shader) { foreach (var p in source.properties) properties[p.Key] = p.Value; }
		public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
		public void SetTexture(string propertyName, Texture texture) => properties[propertyName] = texture;
		public Texture GetTexture(string propertyName) => properties.TryGetValue(propertyName, out object v) ? v as Texture : null;
		public void SetVector(string propertyName, Vector4 vector) => properties[propertyName] = vector;
	}

	public class Texture : Object
	{
		public virtual int width { get; set; }
		public virtual int height { get; set; }
		public TextureWrapMode wrapMode { get; set; }
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class RenderTexture : Texture
	{
		public RenderTexture(int width, int height, int depth) { this.width = width; this.height = height; }
	}

	public class Mesh : Object { }

	/// <summary>Holds the objects given to it (a host or test builds one); LoadAll returns them.</summary>
	public class AssetBundle : Object
	{
		readonly Object[] objects;
		public AssetBundle(params Object[] objects) { this.objects = objects; }
		public Object[] LoadAll() => objects.ToArray();
	}
}
