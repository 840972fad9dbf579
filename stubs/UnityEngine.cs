// A plain stand-in for the Unity engine, not the engine: the members that the scripts call and
// Engine.Run, the frame loop. No physics, no rendering.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using static System.Reflection.BindingFlags;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
		{
			// Unlike Unity, the copy here is always active, gets no children, keeps the plain name
			// and ignores the rotation. Unity copies the hierarchy, keeps the original's active
			// state, applies the rotation and appends (Clone) to the name.
			var g = new GameObject(original.name) { tag = original.tag, layer = original.layer };
			g.transform.position = position;
			foreach (var c in original.components)
			{
				var k = (Component)c.MemberwiseClone();
				k.gameObject = g;
				g.components.Add(k);
			}
			return g;
		}

		/// <summary>
		/// A destroyed object here only leaves the scene list, so references to it stay non-null
		/// and keep their activeSelf. In Unity they compare equal to null.
		/// </summary>
		public static void Destroy(GameObject obj, float t = 0) => Engine.Resume(obj, Engine.Die(obj, t));
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public int layer;
		public bool activeSelf { get; private set; } = true;
		public Transform transform;
		internal List<Component> components = new();

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			Engine.scene.Add(this);
		}

		public GameObject gameObject => this;
		public void SetActive(bool value) => activeSelf = value;
		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T { gameObject = this };
			components.Add(c);
			return c;
		}

		public void SendMessage(string method, object value) => components.OfType<MonoBehaviour>().ToList().ForEach(m => m.Call(method, value));

		/// <summary>
		/// Only the object's own activeSelf is checked here, while Unity also skips objects under
		/// an inactive parent.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.scene.Where(g => g.activeSelf && g.tag == tag).ToArray();
		public static GameObject FindWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public bool CompareTag(string t) => tag == t;
	}

	public class Behaviour : Component { public bool enabled = true; }

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public void StartCoroutine(IEnumerator routine) => Engine.Resume(gameObject, routine);

		// Message methods are private, as in Unity.
		internal void Call(string method, object value = null)
		{
			for (var t = GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
			{
				var m = t.GetMethod(method, Instance | Public | NonPublic | DeclaredOnly);
				if (m != null)
				{
					m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value });
					return;
				}
			}
		}
	}

	public class Transform : Component
	{
		public Vector3 position, forward = new Vector3(0, 0, 1);
		public Transform parent { get; private set; }
		internal List<Transform> children = new();

		public void SetParent(Transform p)
		{
			parent?.children.Remove(this);
			parent = p;
			p?.children.Add(this);
		}

		public Transform GetChild(int index) => children[index];
		public Transform FindChild(string n) => children.Find(c => c.gameObject.name == n);
		public void LookAt(Transform target) => forward = (target.position - position).normalized;

		public void Rotate(float xAngle, float yAngle, float zAngle) // about the up axis only
		{
			float r = yAngle * MathF.PI / 180, c = MathF.Cos(r), s = MathF.Sin(r);
			forward = new Vector3(forward.x * c + forward.z * s, forward.y, forward.z * c - forward.x * s);
		}
	}

	public class Rigidbody : Component
	{
		/// <summary>
		/// Defaults to false here, while Unity's Rigidbody starts with gravity on.
		/// </summary>
		public bool useGravity;
		public Vector3 velocity;
		public void AddForce(Vector3 force) => velocity += force;
	}

	public class Collider : Behaviour { }
	public class SphereCollider : Collider { }
	public class Material : Object { }
	public class Renderer : Behaviour { public Material material; }
	public class MeshRenderer : Renderer { }
	public class SkinnedMeshRenderer : Renderer { }

	public class Animation : Behaviour
	{
		string playing;
		public void Play(string animation) => playing = animation;
		public bool IsPlaying(string animation) => playing == animation;
	}

	public struct ContactPoint
	{
		public Vector3 point;
		public ContactPoint(Vector3 point) => this.point = point;
	}

	public class Collision
	{
		public Collider collider;
		public ContactPoint[] contacts;
		public GameObject gameObject => collider.gameObject;

		public Collision(Collider collider, params ContactPoint[] contacts) { this.collider = collider; this.contacts = contacts; }
	}

	public class WaitForSeconds
	{
		public float seconds;
		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime => 0.02f * timeScale;
	}

	public static class Debug { public static void Log(object message) => Console.WriteLine(message); }

	public static class Application
	{
		public static int loadedLevel;

		// Scenes are not written: this only unloads the current one.
		public static void LoadLevel(int index)
		{
			loadedLevel = index;
			Engine.scene.Clear();
			Engine.routines.Clear();
		}
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => a + -b;
		public static Vector3 operator -(Vector3 a) => a * -1;
		public static Vector3 operator *(Vector3 a, float f) => new(a.x * f, a.y * f, a.z * f);
		public Vector3 normalized => this * (1 / MathF.Sqrt(x * x + y * y + z * z));
	}

	public struct Quaternion { public static Quaternion identity; }

	// A frame: Awake and Start once, then Update; then coroutines and due Destroys; then time moves on.
	public static class Engine
	{
		internal static List<GameObject> scene = new();
		internal static List<(GameObject g, IEnumerator e, float at)> routines = new();
		static float now;

		public static void Run(float seconds)
		{
			for (int f = (int)MathF.Round(seconds / 0.02f); f > 0; f--)
			{
				var all = scene.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
				// Here Awake waits for a Run frame and needs the component enabled. Unity calls it
				// on AddComponent to an active object, enabled or not.
				foreach (var b in all.Where(b => !b.started && Live(b)))
				{
					b.started = true;
					b.Call("Awake");
					b.Call("Start");
				}
				foreach (var b in all.Where(b => b.started && Live(b))) b.Call("Update");
				var due = routines.FindAll(r => r.at <= now);
				routines.RemoveAll(due.Contains);
				foreach (var r in due) if (scene.Contains(r.g)) Resume(r.g, r.e);
				now += Time.deltaTime;
			}
		}

		static bool Live(MonoBehaviour b) => b.enabled && b.gameObject.activeSelf;

		internal static void Resume(GameObject g, IEnumerator e)
		{
			if (e.MoveNext()) routines.Add((g, e, now + ((e.Current as WaitForSeconds)?.seconds ?? 0)));
		}

		internal static IEnumerator Die(GameObject g, float t)
		{
			yield return new WaitForSeconds(t);
			Unload(g);
		}

		static void Unload(GameObject g)
		{
			scene.Remove(g);
			g.transform.children.ForEach(c => Unload(c.gameObject));
		}
	}
}

namespace UnityEngine.UI
{
	public class Image : Component { public float fillAmount; }
}
