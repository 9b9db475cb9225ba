// Stand-in for the Unity engine's built-in components and assets: camera, 2D physics, sprites,
// animator and audio. Nothing is drawn or heard; positions, hits and states are real.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float aspect = (float)Screen.width / Screen.height;

		// The one camera of the running scene.
		public static Camera main
		{
			get {
				GameObject go = Engine.objects.Find(o => o.activeInHierarchy && o.GetComponent(typeof(Camera)));
				return go ? (Camera)go.GetComponent(typeof(Camera)) : null;
			}
		}

		// Pixels map to world units one to one.
		public Vector3 ScreenToWorldPoint(Vector3 position) { return position; }
	}

	public class Collider2D : Behaviour
	{
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1);

		internal bool Holds(Vector2 point)
		{
			Vector3 p = transform.position;
			return new Rect(p.x - size.x / 2, p.y - size.y / 2, size.x, size.y).Contains(point);
		}
	}

	public static class Physics2D
	{
		public const int DefaultRaycastLayers = ~(1 << 2);

		// The collider of an active object, on a layer in the mask, that holds the point; of several,
		// the one nearest the camera (lowest z).
		public static Collider2D OverlapPoint(Vector2 point, int layerMask = DefaultRaycastLayers)
		{
			BoxCollider2D hit = null;
			foreach (GameObject go in Engine.objects) {
				BoxCollider2D box = (BoxCollider2D)go.GetComponent(typeof(BoxCollider2D));
				if (box && go.activeInHierarchy && (layerMask & (1 << go.layer)) != 0 && box.Holds(point)
					&& (!hit || go.transform.position.z < hit.transform.position.z))
					hit = box;
			}
			return hit;
		}
	}

	public class Renderer : Component
	{
		// Set by the host, as the sprite's size would set it.
		public Vector3 size = new Vector3(1, 1, 0);

		public Bounds bounds { get { return new Bounds(transform.position, size); } }
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class Sprite : Object
	{
		public Sprite(string name) { this.name = name; }
	}

	public class Texture2D : Object
	{
		public int width, height;

		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class AudioClip : Object
	{
	}

	public class Animator : Behaviour
	{
		public List<string> triggers = new List<string>();
		public float speed = 1;

		public void SetTrigger(string name) { triggers.Add(name); }
	}

	public class AudioSource : Behaviour
	{
		public bool loop;
		public AudioClip clip;
		public float volume = 1;
		public bool isPlaying { get; private set; }
		public List<AudioClip> oneShots = new List<AudioClip>();

		public void Play() { isPlaying = true; }

		public void Stop() { isPlaying = false; }

		public void PlayOneShot(AudioClip clip) { oneShots.Add(clip); }
	}
}
