// Part of the stand-in of the Unity engine: renderers, physics, canvas and camera components (plain data).
namespace UnityEngine
{
	public class Renderer : Component
	{
		public string sortingLayerName { get; set; } = "Default";

		public int sortingOrder { get; set; }
	}

	public sealed class SpriteRenderer : Renderer
	{
		public Color color { get; set; } = Color.white;

		public bool flipX { get; set; }
	}

	public sealed class ParticleSystem : Component
	{
		public void Play()
		{
		}
	}

	public sealed class Rigidbody2D : Component
	{
		public float mass { get; set; } = 1f;

		public bool freezeRotation { get; set; }

		public float gravityScale { get; set; } = 1f;
	}

	public class Collider2D : Behaviour
	{
		public Vector2 offset { get; set; }
	}

	public sealed class CircleCollider2D : Collider2D
	{
		public float radius { get; set; } = 0.5f;
	}

	public sealed class NavMeshAgent : Behaviour
	{
	}

	public sealed class Canvas : Behaviour
	{
		internal override bool NeedsRect { get { return true; } }

		/// <summary>The screen is the design size, so 1.</summary>
		public float scaleFactor { get; set; } = 1f;
	}

	public sealed class Camera : Behaviour
	{
		static Camera mainCamera;

		/// <summary>A camera kept outside the scene.</summary>
		public static Camera main
		{
			get
			{
				if (mainCamera == null)
					mainCamera = EngineHost.NewBlank("Main Camera", true).AddComponent<Camera>();
				return mainCamera;
			}
		}

		/// <summary>Screen units are world units here (the UI is an overlay at design size).</summary>
		public Vector3 ScreenToWorldPoint(Vector3 position) { return position; }
	}
}
