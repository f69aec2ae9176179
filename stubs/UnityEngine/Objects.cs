// Stand-in for the Unity engine (UnityEngine): objects, components and assets, each doing its work
// in plain form. Nothing is rendered and no physics is simulated.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed, kept;

		/// <summary>A destroyed or missing object is false.</summary>
		public static implicit operator bool(Object o) => o is not null && !o.destroyed;

		/// <summary>Clones a GameObject with copies of its components, then runs their Awake.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var source = (GameObject)original;
			var copy = new GameObject(source.name + "(Clone)") { tag = source.tag };
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			copy.transform.localScale = source.transform.localScale;
			foreach (var c in source.components.Where(c => c is not Transform))
				copy.Attach((Component)c.MemberwiseClone());
			foreach (var c in copy.components.ToList())
				Engine.Call(c, "Awake");
			return copy;
		}

		/// <summary>The object is gone at once; the scene lets go of it at the end of the frame.</summary>
		public static void Destroy(Object obj)
		{
			obj.destroyed = true;
			if (obj is GameObject go)
				go.components.ForEach(c => c.destroyed = true);
		}

		public static void DontDestroyOnLoad(Object target) => ((GameObject)target).kept = true;
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		public readonly Transform transform = new Transform();
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			Attach(transform);
			Engine.objects.Add(this);
		}

		internal void Attach(Component c)
		{
			c.gameObject = this;
			c.started = false;
			components.Add(c);
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		/// <summary>Adds first what [RequireComponent] names and is not there, then runs Awake.</summary>
		public Component AddComponent(Type type)
		{
			foreach (RequireComponent require in type.GetCustomAttributes(typeof(RequireComponent), true))
				foreach (Type t in require.types.Where(t => GetComponent(t) == null))
					AddComponent(t);
			var c = (Component)Activator.CreateInstance(type);
			Attach(c);
			Engine.Call(c, "Awake");
			return c;
		}

		public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));
		public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
		public Component GetComponent(string type) => components.FirstOrDefault(c => c.GetType().Name == type);
		public Camera camera => GetComponent<Camera>();

		public static GameObject FindWithTag(string tag) => Engine.objects.FirstOrDefault(o => o && o.tag == tag);

		/// <summary>Calls the method of that name, private ones too, on each component that has it.</summary>
		public void SendMessage(string methodName, object value)
		{
			foreach (var c in components.ToList())
				Engine.Call(c, methodName, value);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		internal bool started;

		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public Camera camera => gameObject.camera;
		public Renderer renderer => gameObject.GetComponent<Renderer>();
		public Rigidbody rigidbody => gameObject.GetComponent<Rigidbody>();
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		/// <summary>Runs the routine up to its first yield now; the frame loop resumes it.</summary>
		public void StartCoroutine(IEnumerator routine) => Engine.Run(this, routine);
	}

	public sealed record WaitForSeconds(float seconds);

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
	public sealed class RequireComponent : Attribute
	{
		public readonly Type[] types;

		public RequireComponent(params Type[] types) => this.types = types;
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1f, 1f, 1f);

		public Vector3 forward => rotation * Vector3.forward;

		/// <summary>Moves along the object's own axes.</summary>
		public void Translate(Vector3 translation) => position += rotation * translation;
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;
		public float nearClipPlane = 0.3f;
		public float farClipPlane = 1000f;

		/// <summary>The camera on the object tagged "MainCamera".</summary>
		public static Camera main => GameObject.FindWithTag("MainCamera")?.camera;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();
	}

	public class Material : Object
	{
		public Shader shader;
	}

	public class Shader : Object
	{
		public static Shader Find(string name) => new Shader { name = name };
	}

	public class Texture : Object
	{
		public int width, height;
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}
	}

	public class Font : Object
	{
	}

	public class TextAsset : Object
	{
		public string text;
	}

	public class Collider : Component
	{
	}

	public class SphereCollider : Collider
	{
		public float radius = 0.5f;
	}

	public sealed record Collision(Collider collider);

	public enum RigidbodyInterpolation
	{
		None
	}

	public enum CollisionDetectionMode
	{
		Discrete
	}

	public class Rigidbody : Component
	{
		public float mass = 1f, drag, angularDrag = 0.05f;
		public bool useGravity = true, isKinematic;
		public RigidbodyInterpolation interpolation;
		public CollisionDetectionMode collisionDetectionMode;
	}

	public class TerrainData : Object
	{
		public Vector3 size;
		/// <summary>Heights in [0, 1], [z, x] from the terrain's corner, set by the host.</summary>
		public float[,] heights;
	}

	public class Terrain : Component
	{
		public TerrainData terrainData;

		public static Terrain activeTerrain => Engine.objects.Where(o => o).Select(o => o.GetComponent<Terrain>()).FirstOrDefault(t => t != null);

		/// <summary>The nearest height sample under that x and z, times size.y, above the terrain's base.</summary>
		public float SampleHeight(Vector3 worldPosition)
		{
			float[,] h = terrainData.heights;
			Vector3 local = worldPosition - transform.position;
			int row = (int)MathF.Round(Mathf.Clamp01(local.z / terrainData.size.z) * (h.GetLength(0) - 1));
			int column = (int)MathF.Round(Mathf.Clamp01(local.x / terrainData.size.x) * (h.GetLength(1) - 1));
			return h[row, column] * terrainData.size.y;
		}
	}
}
