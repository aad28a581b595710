// Stand-in for Unity's rendering, audio and 3D collider parts, kept as plain data (engine not available here).
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
	// Art placeholders: blank, named (Resources gives them the asset's name).
	public class Sprite : Object { }
	public enum TextureFormat { RGB24 = 3 }
	public class Texture2D : Object
	{
		int w, h;
		public Texture2D(int width, int height, TextureFormat format, bool mipmap) { w = width; h = height; }
		/// <summary>
		/// Does nothing, unlike Unity, which copies pixels from the active render target into the
		/// texture.
		/// </summary>
		public void ReadPixels(Rect source, int destX, int destY) { }
		public void Apply() { }
		// A black RGB image of the texture's size (nothing is rendered here).
		public byte[] EncodeToPNG()
		{
			MemoryStream raw = new MemoryStream();
			using (ZLibStream z = new ZLibStream(raw, CompressionLevel.Fastest, true))
				for (int y = 0; y < h; y++) z.Write(new byte[1 + 3 * w], 0, 1 + 3 * w);
			MemoryStream png = new MemoryStream();
			png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
			Chunk(png, "IHDR", new byte[] { (byte)(w >> 24), (byte)(w >> 16), (byte)(w >> 8), (byte)w, (byte)(h >> 24), (byte)(h >> 16), (byte)(h >> 8), (byte)h, 8, 2, 0, 0, 0 });
			Chunk(png, "IDAT", raw.ToArray());
			Chunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}
		static void Chunk(MemoryStream s, string type, byte[] data)
		{
			byte[] b = new byte[data.Length + 4];
			System.Text.Encoding.ASCII.GetBytes(type).CopyTo(b, 0);
			data.CopyTo(b, 4);
			uint crc = 0xFFFFFFFF;
			foreach (byte x in b) { crc ^= x; for (int k = 0; k < 8; k++) crc = (crc >> 1) ^ (0xEDB88320 & (uint)-(int)(crc & 1)); }
			Be(s, (uint)data.Length); s.Write(b, 0, b.Length); Be(s, ~crc);
		}
		static void Be(MemoryStream s, uint v) { s.Write(new byte[] { (byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v }, 0, 4); }
	}
	public class RenderTexture : Object
	{
		public static RenderTexture active;
		public RenderTexture(int width, int height, int depth) { }
	}
	public class Material : Object
	{
		Material() { }
		public Material(Material source) { name = source == null ? "" : source.name; }
	}

	public class Renderer : Component
	{
		public Material material;
		public string sortingLayerName = "Default";
		public int sortingOrder;
	}
	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
	}
	public class MeshRenderer : Renderer { }
	public class TrailRenderer : Renderer { public float time = 5f; }
	public class TextMesh : Component
	{
		public string text = "";
		public Color color = Color.white;
	}
	public class ParticleSystem : Component
	{
		public Color startColor = Color.white;
		public float startSize = 1f, startSpeed = 5f;
		/// <summary>
		/// Emit, Play and Stop have empty bodies, so no particles ever exist here, unlike Unity.
		/// </summary>
		public void Emit(int count) { }
		public void Play() { }
		public void Stop() { }
	}

	public class Collider : Behaviour { }
	public class BoxCollider : Collider { }

	// Orthographic camera looking along +z; screen is Screen.width x Screen.height pixels.
	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;
		public int cullingMask = -1;
		public RenderTexture targetTexture;
		public static Camera main
		{
			get
			{
				foreach (GameObject g in Engine.Live())
					if (g.tag == "MainCamera" && g.activeInHierarchy) { Camera c = g.GetComponent<Camera>(); if (c != null && c.enabled) return c; }
				return null;
			}
		}
		/// <summary>
		/// Draws nothing here; Unity renders the camera's view, into targetTexture when one is set.
		/// </summary>
		public void Render() { }
		float Aspect { get { return (float)Screen.width / Screen.height; } }
		public Vector3 ViewportToWorldPoint(Vector3 v)
		{
			Vector3 local = new Vector3((v.x - 0.5f) * 2 * orthographicSize * Aspect, (v.y - 0.5f) * 2 * orthographicSize, v.z);
			return transform.position + transform.rotation * local;
		}
		public Vector3 ScreenToWorldPoint(Vector3 p) { return ViewportToWorldPoint(new Vector3(p.x / Screen.width, p.y / Screen.height, p.z)); }
		public Vector3 WorldToViewportPoint(Vector3 w)
		{
			Vector3 l = Quaternion.Inverse(transform.rotation) * (w - transform.position);
			return new Vector3(l.x / (2 * orthographicSize * Aspect) + 0.5f, l.y / (2 * orthographicSize) + 0.5f, l.z);
		}
	}

	public class AudioClip : Object { public float length = 1f; }

	// "Plays": isPlaying and time advance with game time; a clip that does not loop stops at its length.
	public class AudioSource : Behaviour
	{
		internal static readonly List<AudioSource> playing = new List<AudioSource>();
		public AudioClip clip;
		public bool loop, playOnAwake;
		public float volume = 1f, time;
		public bool isPlaying { get; private set; }
		public void Play()
		{
			time = 0;
			if (clip == null) return;
			isPlaying = true;
			if (!playing.Contains(this)) playing.Add(this);
		}
		public void Stop() { isPlaying = false; time = 0; playing.Remove(this); }
		internal static void Advance(float dt)
		{
			foreach (AudioSource s in playing.ToArray())
			{
				if (s.destroyed || s.clip == null) { s.Stop(); continue; }
				s.time += dt;
				if (s.time >= s.clip.length) { if (s.loop) s.time -= s.clip.length; else s.Stop(); }
			}
		}
	}
}
