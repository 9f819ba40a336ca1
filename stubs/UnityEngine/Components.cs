// Stand-in for the Unity engine, which can't be had here; it draws and plays nothing.
// Colliders, bodies, cameras, renderers, GUI textures, particles and sound: the state that the scripts set
// and read, with boxes that collide and bodies that move.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Physics
	{
		public static readonly Vector3 gravity = new Vector3(0, -9.81f, 0);
	}

	// A box at center, of size, around its object's position.
	public class Collider : Component
	{
		public bool isTrigger;
		public Vector3 center;
		public Vector3 size = new Vector3(1, 1, 1);

		internal Vector3 min { get { return transform.position + center - size / 2; } }
		internal Vector3 max { get { return transform.position + center + size / 2; } }

		internal bool Overlaps(Collider other)
		{
			Vector3 a = min, b = max, c = other.min, d = other.max;
			return a.x < d.x && c.x < b.x && a.y < d.y && c.y < b.y && a.z < d.z && c.z < b.z;
		}
	}

	public class CharacterController : Collider
	{
		// Moves, and comes to rest on top of a solid collider that is not another controller.
		public void Move(Vector3 motion)
		{
			transform.position += motion;
			foreach (var ground in Engine.Components<Collider>())
				if (!ground.isTrigger && !(ground is CharacterController) && Overlaps(ground))
					transform.position += new Vector3(0, ground.max.y - min.y, 0);
		}
	}

	// Moves by its velocity each frame.
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 angularVelocity;
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5;

		public static Camera main
		{
			get
			{
				GameObject camera = Engine.scene.Find(g => g.tag == "MainCamera" && g.activeInHierarchy);
				return camera ? camera.GetComponent<Camera>() : null;
			}
		}
	}

	public class MeshRenderer : Component
	{
		public Material material;
	}

	public class Material : Object
	{
		public Vector2 mainTextureScale = new Vector2(1, 1);
		public Vector2 mainTextureOffset;
		readonly Dictionary<string, Vector4> vectors = new Dictionary<string, Vector4>();

		public Material() { }

		public Material(Material source)
		{
			name = source.name;
			mainTextureScale = source.mainTextureScale;
			mainTextureOffset = source.mainTextureOffset;
			vectors = new Dictionary<string, Vector4>(source.vectors);
		}

		public void SetVector(string name, Vector4 value) { vectors[name] = value; }

		public Vector4 GetVector(string name)
		{
			vectors.TryGetValue(name, out var value);
			return value;
		}
	}

	public class GUITexture : Behaviour
	{
		public Rect pixelInset;
	}

	public class ParticleSystem : Component
	{
		public bool enableEmission;
	}

	public class AudioClip : Object
	{
		public float length = 1f;
	}

	public class AudioSource : Behaviour
	{
		public float pitch = 1f;
		public bool isPlaying { get; private set; }

		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }

		// A "One shot audio" object plays the clip and is gone when it ends.
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
		{
			var shot = new GameObject("One shot audio");
			shot.transform.position = position;
			shot.AddComponent<AudioSource>().Play();
			Destroy(shot, clip.length);
		}
	}
}
