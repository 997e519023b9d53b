// Stand-in for the Unity engine: what draws or plays, kept as plain records (nothing is rendered or heard).
using System;

namespace UnityEngine
{
	public class Texture : Object
	{
		internal int m_Width, m_Height;
		public int width { get { return m_Width; } }
		public int height { get { return m_Height; } }
	}

	public enum TextureFormat { ARGB32 }

	public class Texture2D : Texture
	{
		Color[] m_Pixels;
		public Texture2D(int width, int height) { m_Width = width; m_Height = height; m_Pixels = new Color[width * height]; }
		/// <summary>
		/// The format and mipmap arguments are ignored here, unlike in Unity.
		/// </summary>
		public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height) { }
		public Color[] GetPixels() { return (Color[])m_Pixels.Clone(); }
		public void SetPixels(Color[] colors) { Array.Copy(colors, m_Pixels, m_Pixels.Length); }
		public void SetPixels(int x, int y, int blockWidth, int blockHeight, Color[] colors)
		{
			if (x < 0 || y < 0 || x + blockWidth > m_Width || y + blockHeight > m_Height) throw new ArgumentException("Texture rectangle is out of bounds");
			for (int j = 0; j < blockHeight; j++)
				for (int i = 0; i < blockWidth; i++)
					m_Pixels[(y + j) * m_Width + x + i] = colors[j * blockWidth + i];
		}
		/// <summary>
		/// Does nothing in this stub, whereas Unity's Apply uploads the set pixels to the GPU.
		/// </summary>
		public void Apply() { }
	}

	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Rect pixelInset;
	}

	public class GUIText : Behaviour
	{
		public string text = "";
		public Vector2 pixelOffset;
	}

	public class TextMesh : Component
	{
		public string text = "";
	}

	public class Shader : Object
	{
		/// <summary>
		/// Returns a new shader for any name here, whereas Unity returns null when no shader of
		/// that name exists.
		/// </summary>
		public static Shader Find(string name) { Shader s = new Shader(); s.name = name; return s; }
	}

	public class Material : Object
	{
		public Texture mainTexture;
		public Shader shader;
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public class ParticleSystem : Component { }

	public class GUISkin : Object { }

	public static class GUI
	{
		public static GUISkin skin;
		/// <summary>
		/// Draws nothing in this stub.
		/// </summary>
		public static void Label(Rect position, string text) { }
		public static void Label(Rect position, string text, string style) { }
		public static bool Button(Rect position, string text)
		{
			Vector3 m = Input.mousePosition;
			return Input.GetMouseButtonDown(0) && position.Contains(new Vector2(m.x, Screen.height - m.y));
		}
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		bool m_Playing;
		public bool isPlaying { get { return m_Playing; } }
		public void Play() { m_Playing = true; Engine.Played(clip); }
		public void Pause() { m_Playing = false; }
		public void PlayOneShot(AudioClip clip) { Engine.Played(clip); }
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { Engine.Played(clip); }
	}

	public static class AudioListener
	{
		public static bool pause;
		public static float volume = 1;
	}

	public static class Gizmos
	{
		public static Color color;
		public static void DrawLine(Vector3 from, Vector3 to) { }
		public static void DrawWireCube(Vector3 center, Vector3 size) { }
		public static void DrawWireSphere(Vector3 center, float radius) { }
		public static void DrawSphere(Vector3 center, float radius) { }
	}
}
