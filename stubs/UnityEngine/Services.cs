// Stand-in for the Unity engine's services and built-in components (Application, Input, Debug, Camera, Physics,
// Physics2D, BoxCollider2D, Renderer, Material, SpriteRenderer, Sprite, TextMesh, AudioClip, AudioSource,
// AudioListener). Nothing is drawn or played: output is written as lines to standard output.
using System;
using System.Linq;

namespace UnityEngine
{
	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
		public static void LogWarning(object message) => Console.WriteLine("Warning: " + message);
		public static void LogError(object message) => Console.WriteLine("Error: " + message);
	}

	public static class Application
	{
		public static int loadedLevel;

		/// <summary>The level is loaded at the end of the frame, through the builder the host registered.</summary>
		public static void LoadLevel(int index) => Engine.RequestLevel(index);

		public static void OpenURL(string url) => Debug.Log("OpenURL " + url);
	}

	/// <summary>The host sets the pointer: its position in screen pixels (origin bottom left) and its button.</summary>
	public static class Input
	{
		public static Vector3 mousePosition;
		static bool held, down, up;

		public static void Pointer(Vector3 position, bool pressed)
		{
			mousePosition = position;
			down = pressed && !held;
			up = !pressed && held;
			held = pressed;
		}

		internal static void ClearFrame() => down = up = false;

		public static bool GetMouseButton(int button) => held;
		public static bool GetMouseButtonDown(int button) => down;
		public static bool GetMouseButtonUp(int button) => up;
	}

	/// <summary>Orthographic, looking along +z at a 480x800 screen.</summary>
	public class Camera : Component
	{
		public float orthographicSize = 5f;
		public const float pixelWidth = 480f, pixelHeight = 800f;

		public static Camera main => Engine.Active<Camera>().FirstOrDefault(c => c.tag == "MainCamera");

		float HalfWidth => orthographicSize * pixelWidth / pixelHeight;

		public Vector3 ScreenToWorldPoint(Vector3 p) => transform.position + new Vector3(
			(p.x / pixelWidth - 0.5f) * 2f * HalfWidth, (p.y / pixelHeight - 0.5f) * 2f * orthographicSize, p.z);

		public Vector3 WorldToScreenPoint(Vector3 w)
		{
			Vector3 d = w - transform.position;
			return new Vector3((d.x / HalfWidth / 2f + 0.5f) * pixelWidth, (d.y / orthographicSize / 2f + 0.5f) * pixelHeight, d.z);
		}

		public Ray ScreenPointToRay(Vector3 p) => new Ray(ScreenToWorldPoint(p), Vector3.forward);

		/// <summary>Whether any part of a unit square at the object, times its scale, is in view.</summary>
		internal bool Sees(Transform t)
		{
			Vector3 d = t.position - transform.position, s = t.lossyScale;
			return Math.Abs(d.x) < HalfWidth + Math.Abs(s.x) / 2f && Math.Abs(d.y) < orthographicSize + Math.Abs(s.y) / 2f;
		}
	}

	public static class Physics
	{
		/// <summary>No 3D colliders exist, so nothing is hit.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance)
		{
			hit = default;
			return false;
		}
	}

	public static class Physics2D
	{
		/// <summary>The active collider under the point, the one nearest the camera first; none: an empty hit.</summary>
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
		{
			BoxCollider2D hit = Engine.Active<BoxCollider2D>().Where(b => b.Contains(origin)).OrderBy(b => b.transform.position.z).FirstOrDefault();
			return hit == null ? default : new RaycastHit2D { point = origin, transform = hit.transform };
		}
	}

	public class BoxCollider2D : Component
	{
		public Vector2 size = new Vector2(1f, 1f);

		internal bool Contains(Vector2 p)
		{
			Vector3 c = transform.position, s = transform.lossyScale;
			return Math.Abs(p.x - c.x) <= Math.Abs(size.x * s.x) / 2f && Math.Abs(p.y - c.y) <= Math.Abs(size.y * s.y) / 2f;
		}
	}

	public class Material : Object
	{
		public Color color = Color.white;
	}

	public class Renderer : Component
	{
		public Material sharedMaterial = new Material();
		bool ownMaterial;
		internal bool visible;

		/// <summary>The first read gives this renderer its own copy of the shared material.</summary>
		public Material material
		{
			get
			{
				if (!ownMaterial)
				{
					sharedMaterial = new Material { color = sharedMaterial.color };
					ownMaterial = true;
				}
				return sharedMaterial;
			}
		}
	}

	public class Sprite : Object
	{
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
	}

	/// <summary>Writes a line when its text changes.</summary>
	public class TextMesh : Component
	{
		string current;

		public string text
		{
			get => current;
			set
			{
				if (value != current) Debug.Log(name + ": " + value);
				current = value;
			}
		}
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Component
	{
		public void PlayOneShot(AudioClip clip, float volumeScale = 1f) => Debug.Log("PlayOneShot " + clip.name + " " + volumeScale);
	}

	public static class AudioListener
	{
		public static float volume = 1f;
	}
}
