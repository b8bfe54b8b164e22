// Stand-in for the game engine's parts that would draw, sound or simulate (UnityEngine,
// UnityEngine.UI): there is no renderer, sound card or physics here, so each keeps the values the
// scripts set and records what they ask it to play.
namespace UnityEngine
{
	public class Texture
	{
		public string name;
	}

	public class Texture2D : Texture { }

	public class Material
	{
		public Texture mainTexture;
	}

	public class Renderer : Component
	{
		/// <summary>This renderer's own material.</summary>
		public Material material = new Material();
	}

	public class AudioSource : Behaviour
	{
		/// <summary>How often Play was called.</summary>
		public int played;
		public void Play() { played++; }
	}

	public class Animation : Behaviour
	{
		/// <summary>The clip last asked for.</summary>
		public string clip;
		public void Play(string animation) { clip = animation; }
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
	}

	public class Collider : Component { }

	public class Collision
	{
		public GameObject gameObject;
	}

	public struct RaycastHit
	{
		public Vector3 point;
	}

	public class Camera : Behaviour { }

	public static class GUI
	{
		public static int depth;
		/// <summary>Nothing is drawn: there is no screen.</summary>
		public static void DrawTexture(Rect position, Texture image) { }
	}

	public static class GUIUtility
	{
		/// <summary>Nothing is drawn, so there is no drawing matrix to turn.</summary>
		public static void RotateAroundPivot(float angle, Vector2 pivotPoint) { }
	}
}

namespace UnityEngine.UI
{
	public class Image : Behaviour { }

	public class Text : Behaviour
	{
		public string text;
	}
}
