// Stand-in for the engine's rendering, text, animation and audio types: they hold the values set on them and draw nothing.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;

namespace UnityEngine
{
	/// <summary>
	/// Texture2D keeps its pixels in a plain array, created blank on first use, and GetPixels,
	/// SetPixels, bilinear sampling and the PNG encoder all work on that array; materials keep
	/// their properties in a dictionary, which Renderer.material copies once into an instance;
	/// meshes copy their arrays in and out; and the remaining types only hold their settings.
	/// </summary>
	public enum FilterMode { Trilinear = 2 }
	public enum TextureFormat { ARGB32 = 5 }
	public enum RenderTextureFormat { ARGB32 }
	public enum RenderTextureReadWrite { Default }
	public enum FontStyle { Normal }
	public enum WrapMode { Once = 1 }

	public class Texture : Object
	{
		public virtual int width { get; set; }
		public virtual int height { get; set; }
		public FilterMode filterMode { get; set; }
	}

	public class Texture2D : Texture
	{
		Color[] pixels;
		public TextureFormat format { get; }
		public Texture2D(int width, int height, TextureFormat format = TextureFormat.ARGB32, bool mipmap = true, bool linear = false)
		{
			base.width = width; base.height = height; this.format = format;
		}
		Color[] Pixels => pixels ??= new Color[width * height];

		public Color[] GetPixels(int miplevel = 0) => (Color[])Pixels.Clone();
		public void SetPixels(Color[] colors, int miplevel = 0) => Array.Copy(colors, Pixels, Math.Min(colors.Length, Pixels.Length));
		Color GetPixel(int x, int y) => Pixels[Math.Clamp(y, 0, height - 1) * width + Math.Clamp(x, 0, width - 1)];
		public Color GetPixelBilinear(float u, float v)
		{
			float x = u * width - 0.5f, y = v * height - 0.5f;
			int x0 = (int)Math.Floor(x), y0 = (int)Math.Floor(y);
			float fx = x - x0, fy = y - y0;
			var a = Color.Lerp(GetPixel(x0, y0), GetPixel(x0 + 1, y0), fx);
			var b = Color.Lerp(GetPixel(x0, y0 + 1), GetPixel(x0 + 1, y0 + 1), fx);
			return Color.Lerp(a, b, fy);
		}
		// Nothing is drawn, so reading the active render target reads transparent black.
		public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps = true)
		{
			for (int y = 0; y < (int)source.height; y++)
				for (int x = 0; x < (int)source.width; x++)
					if (destX + x < width && destY + y < height) Pixels[(destY + y) * width + destX + x] = Color.clear;
		}
		public void Apply() { }

		public byte[] EncodeToPNG()
		{
			var raw = new MemoryStream();
			for (int y = height - 1; y >= 0; y--)
			{
				raw.WriteByte(0);
				for (int x = 0; x < width; x++) { var c = Color32.From(Pixels[y * width + x]); raw.Write(new[] { c.r, c.g, c.b, c.a }); }
			}
			var z = new MemoryStream();
			using (var zs = new ZLibStream(z, CompressionLevel.Optimal, true)) raw.WriteTo(zs);
			var png = new MemoryStream();
			png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
			Chunk(png, "IHDR", BE(width).Concat(BE(height)).Concat(new byte[] { 8, 6, 0, 0, 0 }).ToArray());
			Chunk(png, "IDAT", z.ToArray());
			Chunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}
		static byte[] BE(int v) => new[] { (byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v };
		static void Chunk(Stream s, string type, byte[] body)
		{
			var td = Encoding.ASCII.GetBytes(type).Concat(body).ToArray();
			uint crc = 0xFFFFFFFF;
			foreach (var b in td) { crc ^= b; for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1; }
			s.Write(BE(body.Length)); s.Write(td); s.Write(BE((int)~crc));
		}

		// A texture from image bytes: the size is read from a PNG or JPEG header, the pixels stay blank.
		// Bytes that are no image give the engine's 8x8 stand-in texture.
		internal static Texture2D Decode(byte[] d)
		{
			int w = 8, h = 8;
			if (d.Length > 24 && d[0] == 137 && d[1] == 'P') { w = d[16] << 24 | d[17] << 16 | d[18] << 8 | d[19]; h = d[20] << 24 | d[21] << 16 | d[22] << 8 | d[23]; }
			else if (d.Length > 4 && d[0] == 0xFF && d[1] == 0xD8)
				for (int i = 2; i + 9 < d.Length && d[i] == 0xFF; i += 2 + (d[i + 2] << 8 | d[i + 3]))
					if (d[i + 1] >= 0xC0 && d[i + 1] <= 0xCF && d[i + 1] != 0xC4 && d[i + 1] != 0xC8 && d[i + 1] != 0xCC) { h = d[i + 5] << 8 | d[i + 6]; w = d[i + 7] << 8 | d[i + 8]; break; }
			return new Texture2D(w, h);
		}
	}

	public class RenderTexture : Texture
	{
		public static RenderTexture active { get; set; }
		public RenderTexture(int width, int height, int depth, RenderTextureFormat format = RenderTextureFormat.ARGB32) { this.width = width; this.height = height; }
		/// <summary>
		/// Each call makes a new texture and ReleaseTemporary does nothing, whereas Unity keeps a
		/// pool and may hand back a released texture of the same size and format.
		/// </summary>
		public static RenderTexture GetTemporary(int width, int height, int depthBuffer, RenderTextureFormat format, RenderTextureReadWrite readWrite) => new RenderTexture(width, height, depthBuffer, format);
		public static void ReleaseTemporary(RenderTexture temp) { }
		public void DiscardContents() { }
	}

	public class Cubemap : Texture { }

	public class Shader : Object
	{
		static readonly Dictionary<string, Shader> known = new Dictionary<string, Shader>();
		/// <summary>
		/// Any name gives a shader, made and kept the first time it is asked for, whereas Unity
		/// answers null for a shader it cannot find.
		/// </summary>
		public static Shader Find(string name) => known.TryGetValue(name, out var s) ? s : known[name] = new Shader { name = name };
	}

	public class Material : Object
	{
		readonly Dictionary<string, object> props = new Dictionary<string, object>();
		public Material(Shader shader) { this.shader = shader; }
		internal Material(Material source) { shader = source.shader; props = new Dictionary<string, object>(source.props); name = source.name; }
		internal Material() { }
		public Shader shader { get; set; }
		public Texture mainTexture { get => Get<Texture>("_MainTex"); set => props["_MainTex"] = value; }
		public Vector2 mainTextureOffset { get => Get<Vector2>("_MainTex_ST_offset"); set => props["_MainTex_ST_offset"] = value; }
		public Vector2 mainTextureScale { get => props.TryGetValue("_MainTex_ST_scale", out var v) ? (Vector2)v : Vector2.one; set => props["_MainTex_ST_scale"] = value; }
		T Get<T>(string n) => props.TryGetValue(n, out var v) && v is T t ? t : default;
		public void SetFloat(string n, float f) => props[n] = f;
		public Color color { get => props.TryGetValue("_Color", out var v) ? (Color)v : Color.white; set => props["_Color"] = value; }
		public void SetTexture(string n, Texture t) => props[n] = t;
		public void SetMatrix(string n, Matrix4x4 m) => props[n] = m;
	}

	public sealed class Mesh : Object
	{
		Vector3[] v = new Vector3[0];
		Vector2[] u = new Vector2[0];
		Color[] c = new Color[0];
		int[] t = new int[0];
		public Vector3[] vertices { get => (Vector3[])v.Clone(); set => v = (Vector3[])value.Clone(); }
		public Vector2[] uv { get => (Vector2[])u.Clone(); set => u = (Vector2[])value.Clone(); }
		public Color[] colors { get => (Color[])c.Clone(); set => c = (Color[])value.Clone(); }
		public int[] triangles { get => (int[])t.Clone(); set => t = (int[])value.Clone(); }
		public int vertexCount => v.Length;
		internal Bounds bounds;
		public void Clear() { v = new Vector3[0]; u = new Vector2[0]; c = new Color[0]; t = new int[0]; }
		/// <summary>
		/// Bounds change only here: setting vertices or triangles leaves them as they were, whereas
		/// Unity recalculates them when triangles are assigned.
		/// </summary>
		public void RecalculateBounds()
		{
			if (v.Length == 0) { bounds = default; return; }
			Vector3 min = v[0], max = v[0];
			foreach (var p in v)
			{
				min = new Vector3(Math.Min(min.x, p.x), Math.Min(min.y, p.y), Math.Min(min.z, p.z));
				max = new Vector3(Math.Max(max.x, p.x), Math.Max(max.y, p.y), Math.Max(max.z, p.z));
			}
			bounds = new Bounds((min + max) * 0.5f, max - min);
		}
		public void MarkDynamic() { }
	}

	public sealed class MeshFilter : Component
	{
		Mesh m;
		public Mesh sharedMesh { get => m; set => m = value; }
		public Mesh mesh { get => m ??= new Mesh(); set => m = value; }
	}

	public class Renderer : Component
	{
		Material[] mats = new Material[0];
		[NonSerialized] bool own;
		public bool enabled { get; set; } = true;
		public Material sharedMaterial { get => mats.FirstOrDefault(); set { mats = new[] { value }; own = false; } }
		public Material material
		{
			get
			{
				if (!own && sharedMaterial != null) { mats[0] = new Material(sharedMaterial) { name = sharedMaterial.name + " (Instance)" }; own = true; }
				return sharedMaterial;
			}
			set { mats = new[] { value }; own = false; }
		}
		/// <summary>
		/// This is true for any enabled renderer on an active object, whereas Unity counts a
		/// renderer as visible only while some camera sees it.
		/// </summary>
		public bool isVisible => enabled && go.activeInHierarchy;
		public Bounds bounds
		{
			get
			{
				var b = GetComponent<MeshFilter>()?.sharedMesh?.bounds ?? default;
				// The box is moved and scaled but not turned, so on a rotated object it differs
				// from Unity's, which encloses the rotated mesh in a world-aligned box.
				return new Bounds(transform.TransformPoint(b.center), Vector3.Scale(b.size, transform.lossyScale));
			}
		}
	}

	public class MeshRenderer : Renderer { }

	public struct CharacterInfo
	{
		public float width;
		public Rect uv, vert;
		public bool flipped;
	}

	// A font with fixed metrics: every glyph advances half the requested size (10 at size 0) and is as tall as the size.
	public sealed class Font : Object
	{
		public delegate void FontTextureRebuildCallback();
		public event FontTextureRebuildCallback textureRebuildCallback;
		public Material material { get; set; } = new Material(Shader.Find("Font"));
		public void RequestCharactersInTexture(string characters, int size = 0, FontStyle style = FontStyle.Normal) { }
		public bool GetCharacterInfo(char ch, out CharacterInfo info, int size = 0, FontStyle style = FontStyle.Normal)
		{
			float h = size > 0 ? size : 20;
			info = new CharacterInfo { width = h / 2, vert = new Rect(0, h * 0.8f, h / 2, -h), uv = new Rect(0, 0, 0, 0) };
			return true;
		}
	}

	public sealed class TextMesh : Component
	{
		public string text { get; set; } = "";
		public Font font { get; set; }
	}

	public sealed class Camera : Behaviour
	{
		float? _aspect;
		// The enabled camera tagged MainCamera.
		public static Camera main => EngineHost.objects.Where(g => g && g.activeInHierarchy && g.tag == "MainCamera").SelectMany(g => g.comps.OfType<Camera>()).FirstOrDefault(c => c && c.enabled);
		public float orthographicSize { get; set; } = 5;
		public bool isOrthoGraphic { get; set; }
		public float fieldOfView { get; set; } = 60;
		public float fov { get => fieldOfView; set => fieldOfView = value; }
		public Rect rect { get; set; } = new Rect(0, 0, 1, 1);
		public float aspect { get => _aspect ?? (float)Screen.width / Screen.height; set => _aspect = value; }
		public RenderTexture targetTexture { get; set; }
		public int cullingMask { get; set; } = -1;
		public void Render() { }
	}

	public sealed class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }
		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
	}

	public sealed class Animator : Behaviour { }

	public sealed class AnimationCurve { }

	// Without keys set, a gradient is white over its whole range.
	public sealed class Gradient
	{
		public Color Evaluate(float time) => Color.white;
	}

	public sealed class AudioClip : Object { }

	public sealed class AudioSource : Behaviour
	{
		public AudioClip clip { get; set; }
		public bool loop { get; set; }
		public float volume { get; set; } = 1;
		public bool mute { get; set; }
		public void Play() { }
		public void PlayOneShot(AudioClip clip) { }
		public void Stop() { }
	}

	public class Collider2D : Behaviour { }
	public class BoxCollider : Component { }
	public class Rigidbody : Component { public bool isKinematic { get; set; } }

	public static class RenderSettings
	{
		public static Color ambientLight { get; set; }
	}

	public static class Gizmos
	{
		public static Color color { get; set; }
		public static void DrawWireCube(Vector3 center, Vector3 size) { }
	}
}
