// Stand-in for the Unity engine (UnityEngine, UnityEngine.SceneManagement): only the members that
// the game's scripts, the project's own classes and the example host call. No rendering, no
// colliders, no gravity; the example host runs the frame loop and sets Time, Screen and Input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		public static Object Instantiate(Object original)
		{
			if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
			if (original is GameObject go) return go.Clone();
			return new Texture(original.name);
		}

		public static T[] FindObjectsOfType<T>(bool includeInactive) where T : Component
		{
			return GameObject.all.Where(g => includeInactive || g.activeSelf).SelectMany(g => g.components.OfType<T>()).ToArray();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
	}

	public class Behaviour : Component { }

	public class MonoBehaviour : Behaviour
	{
		/// <summary>Coroutines started by any behaviour; the host advances them once a frame.</summary>
		public static readonly List<IEnumerator> coroutines = new List<IEnumerator>();
		public bool started;

		public void StartCoroutine(IEnumerator routine)
		{
			// Like Unity, the routine runs at once up to its first yield.
			if (routine.MoveNext()) coroutines.Add(routine);
		}

		public static void print(object message) => Debug.Log(message);

		/// <summary>Calls a message method (Awake, Start, Update, OnTriggerEnter) by name, as Unity does.</summary>
		public void SendMessage(string method, params object[] args)
		{
			MethodInfo m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null || m.GetParameters().Length != args.Length) return;
			try
			{
				if (m.Invoke(this, args) is IEnumerator routine) StartCoroutine(routine);
			}
			catch (TargetInvocationException e)
			{
				// Like Unity, an exception in a script is reported and the frame goes on.
				Debug.Log("exception in " + GetType().Name + "." + method + ": " + e.InnerException);
			}
		}
	}

	public class GameObject : Object
	{
		/// <summary>The objects of the loaded scene.</summary>
		public static readonly List<GameObject> all = new List<GameObject>();
		/// <summary>While the host builds a scene, Awake waits until every component is there.</summary>
		public static bool building;
		static readonly List<MonoBehaviour> toAwake = new List<MonoBehaviour>();

		public readonly List<Component> components = new List<Component>();
		public Transform transform;
		public string tag = "Untagged";
		public bool activeSelf = true;

		public GameObject(string name) : this(name, true) { }

		GameObject(string name, bool inScene)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			if (inScene) all.Add(this);
		}

		internal static GameObject Asset(string name) => new GameObject(name, false);

		internal GameObject Clone()
		{
			GameObject copy = new GameObject(name);
			copy.transform.position = transform.position;
			copy.transform.rotation = transform.rotation;
			return copy;
		}

		public static GameObject Find(string name) => all.LastOrDefault(g => g.activeSelf && g.name == name);

		public static GameObject FindWithTag(string tag) => all.LastOrDefault(g => g.activeSelf && g.tag == tag);

		public void SetActive(bool value) => activeSelf = value;

		public T AddComponent<T>() where T : Component, new() => AddComponent<T>(null);

		/// <summary>Adds a component; setup plays the inspector, giving its values before Awake.</summary>
		public T AddComponent<T>(Action<T> setup) where T : Component, new()
		{
			T c = new T { gameObject = this, name = name };
			components.Add(c);
			setup?.Invoke(c);
			if (c is MonoBehaviour mb)
			{
				if (building) toAwake.Add(mb);
				else mb.SendMessage("Awake");
			}
			return c;
		}

		/// <summary>Ends a scene build: Awake runs on every behaviour in the order it was added.</summary>
		public static void AwakeAll()
		{
			building = false;
			MonoBehaviour[] list = toAwake.ToArray();
			toAwake.Clear();
			foreach (MonoBehaviour mb in list) mb.SendMessage("Awake");
		}

		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Vector3 eulerAngles
		{
			get => rotation.eulerAngles;
			set => rotation = Quaternion.Euler(value.x, value.y, value.z);
		}

		public Vector3 right => rotation * new Vector3(1, 0, 0);
		public Vector3 forward => rotation * new Vector3(0, 0, 1);

		/// <summary>Turns the transform about its own axes, in degrees.</summary>
		public void Rotate(float x, float y, float z) => rotation = rotation * Quaternion.Euler(x, y, z);
	}

	public class Collider : Component { }

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero => new Vector3(0, 0, 0);
		public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
		public static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
		public static Vector3 ClampMagnitude(Vector3 v, float max)
		{
			float m = v.magnitude;
			return m > max ? v * (max / m) : v;
		}
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float f) => new Vector3(a.x * f, a.y * f, a.z * f);
		public override string ToString() => $"({x:0.00}, {y:0.00}, {z:0.00})";
	}

	/// <summary>A rotation; Euler angles in degrees are applied z first, then x, then y.</summary>
	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion identity => new Quaternion(0, 0, 0, 1);

		public static Quaternion Euler(float ex, float ey, float ez)
		{
			double h = Math.PI / 360;
			Quaternion qx = new Quaternion((float)Math.Sin(ex * h), 0, 0, (float)Math.Cos(ex * h));
			Quaternion qy = new Quaternion(0, (float)Math.Sin(ey * h), 0, (float)Math.Cos(ey * h));
			Quaternion qz = new Quaternion(0, 0, (float)Math.Sin(ez * h), (float)Math.Cos(ez * h));
			return qy * qx * qz;
		}

		public Vector3 eulerAngles
		{
			get
			{
				// Rotation matrix entries of R = Ry * Rx * Rz.
				double m02 = 2 * (x * z + w * y), m22 = 1 - 2 * (x * x + y * y);
				double m12 = 2 * (y * z - w * x), m10 = 2 * (x * y + w * z), m11 = 1 - 2 * (x * x + z * z);
				double m00 = 1 - 2 * (y * y + z * z), m20 = 2 * (x * z - w * y);
				double ax = Math.Asin(Math.Clamp(-m12, -1, 1));
				double ay, az;
				if (Math.Abs(m12) < 0.999999)
				{
					ay = Math.Atan2(m02, m22);
					az = Math.Atan2(m10, m11);
				}
				else
				{
					ay = Math.Atan2(-m20, m00);
					az = 0;
				}
				return new Vector3(Degrees(ax), Degrees(ay), Degrees(az));
			}
			set { this = Euler(value.x, value.y, value.z); }
		}

		static float Degrees(double rad)
		{
			double d = rad * 180 / Math.PI % 360;
			if (d < 0) d += 360;
			return d >= 359.9999 ? 0 : (float)d;
		}

		public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
			a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
			a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			Quaternion r = q * new Quaternion(v.x, v.y, v.z, 0) * new Quaternion(-q.x, -q.y, -q.z, q.w);
			return new Vector3(r.x, r.y, r.z);
		}
	}

	public static class Mathf
	{
		public const float PI = (float)Math.PI;
		public const float Deg2Rad = PI / 180;
		public static float Round(float f) => (float)Math.Round(f, MidpointRounding.ToEven);
		public static int CeilToInt(float f) => (int)Math.Ceiling(f);
		public static float Abs(float f) => Math.Abs(f);
		public static float Ceil(float f) => (float)Math.Ceiling(f);
		public static float Floor(float f) => (float)Math.Floor(f);
		public static float Sin(float f) => (float)Math.Sin(f);
		public static float Cos(float f) => (float)Math.Cos(f);
		public static float Atan2(float y, float x) => (float)Math.Atan2(y, x);
		public static float Sqrt(float f) => (float)Math.Sqrt(f);
		public static float Pow(float f, float p) => (float)Math.Pow(f, p);
		public static int Max(int a, int b) => Math.Max(a, b);
	}

	public static class Random
	{
		public static System.Random source = new System.Random();
		/// <summary>A number from 0 up to but not including 1.</summary>
		public static float value => (float)source.NextDouble();
		/// <summary>An int from min up to but not including max.</summary>
		public static int Range(int min, int max) => source.Next(min, max);
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public struct Color
	{
		public float r, g, b;
		public Color(float r, float g, float b) { this.r = r; this.g = g; this.b = b; }
	}

	public class Material : Object { public Color color; }

	/// <summary>Missing art: a blank texture that only has the name it was loaded by.</summary>
	public class Texture : Object
	{
		public Texture(string name) { this.name = name; }
	}

	public class AudioClip : Object { }

	public class AudioSource : Component
	{
		public AudioClip clip;
		public bool loop;
		public bool isPlaying;
		/// <summary>What was played last, for the host's report.</summary>
		public string lastPlayed;

		public void Play() { isPlaying = true; lastPlayed = clip?.name ?? name; }
		public void Stop() => isPlaying = false;
		public void PlayOneShot(AudioClip c) => lastPlayed = c?.name;
	}

	public class AnimationState
	{
		public bool enabled;
		public float speed = 1;
		internal float time;
	}

	public class Animation : Component
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		public AnimationState this[string clip]
		{
			get
			{
				if (!states.TryGetValue(clip, out AnimationState s)) states[clip] = s = new AnimationState();
				return s;
			}
		}

		/// <summary>The placeholder length of every clip, in seconds at speed 1 (the art is missing).</summary>
		public const float length = 1;

		/// <summary>A played clip runs until it ends, is stopped or another clip replaces it; one still playing goes on.</summary>
		public void Play(string clip)
		{
			bool playing = this[clip].enabled;
			Stop();
			this[clip].enabled = true;
			if (!playing) this[clip].time = 0;
		}

		public void CrossFade(string clip, float fadeLength) => Play(clip);

		public void Stop()
		{
			foreach (AnimationState s in states.Values) s.enabled = false;
		}

		/// <summary>The host's frame: each playing clip runs on at its speed and is no longer enabled at its end.</summary>
		public void Step(float dt)
		{
			foreach (AnimationState s in states.Values.Where(s => s.enabled))
			{
				s.time += dt * s.speed;
				if (s.time >= length) s.enabled = false;
			}
		}

		public bool IsPlaying(string clip) => this[clip].enabled;
		public bool isPlaying => states.Values.Any(s => s.enabled);
		public string playing => states.FirstOrDefault(s => s.Value.enabled).Key ?? "-";
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 angularVelocity;
		public float mass = 1;
		Vector3 force;

		public void AddForce(float x, float y, float z) => force = force + new Vector3(x, y, z);

		/// <summary>The host's physics step: forces change the velocity, the velocity moves the body.</summary>
		public void Step(float dt)
		{
			velocity = velocity + force * (dt / mass);
			force = Vector3.zero;
			transform.position = transform.position + velocity * dt;
		}
	}

	public class ParticleEmitter : Component { public bool emit; }

	public static class Time
	{
		public static float time;
		public static float deltaTime;
		public static float timeScale = 1;
		public static int frameCount;
	}

	public static class Screen
	{
		public static int width = 1280;
		public static int height = 720;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public enum KeyCode { Escape }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		public static Touch[] touches = new Touch[0];
		public static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		public static int touchCount => touches.Length;
		public static Touch GetTouch(int index) => touches[index];
		public static bool GetKey(KeyCode key) => keys.Contains(key);
	}

	public static class Resources
	{
		/// <summary>The art is missing: every path gives a blank placeholder texture of that name.</summary>
		public static Object Load(string path) => new Texture(path);
		public static void UnloadUnusedAssets() { }
	}

	public static class Application
	{
		public static string persistentDataPath = ".";
		/// <summary>The scene asked for during a frame; the host loads it after the frame.</summary>
		public static string levelToLoad;
		public static bool quitRequested;
		public static void LoadLevel(string name) => levelToLoad = name;
		public static void Quit() => quitRequested = true;
	}

	public static class Debug
	{
		public static TextWriter output = Console.Out;
		public static void Log(object message) => output.WriteLine("log: " + message);
	}

	public static class Caching
	{
		public static bool ready => true;
	}

	/// <summary>Reads a file (a file: URL or a path) over a few frames.</summary>
	public class WWW
	{
		const int Frames = 4;
		readonly byte[] data;
		readonly string url;
		readonly int startFrame;
		public string error;

		WWW(string url)
		{
			this.url = url;
			startFrame = Time.frameCount;
			string path = url.StartsWith("file://") ? new Uri(url).LocalPath : url;
			try { data = File.ReadAllBytes(path); }
			catch (Exception e) { error = e.Message; }
		}

		public static WWW LoadFromCacheOrDownload(string url, int version) => new WWW(url);

		public float progress => error != null ? 1 : Math.Min(1f, (Time.frameCount - startFrame) / (float)Frames);
		public bool isDone => progress >= 1;
		public AssetBundle assetBundle => error == null ? new AssetBundle(Path.GetFileNameWithoutExtension(url)) : null;
		public void Dispose() { }
	}

	public class AssetBundle : Object
	{
		internal AssetBundle(string name) { this.name = name; }
		public Object mainAsset => GameObject.Asset(name);
		public Object LoadAsset(string asset) => GameObject.Asset(asset);
		public void Unload(bool unloadAllLoadedObjects) { }
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene(string name) => Application.LoadLevel(name);
	}
}
