// Stand-in for the Unity engine: only the members the game's scripts use, plus a small host side
// (EngineHost) through which a program registers scene builders, runs frames and makes one object
// enter another's trigger. No rendering, physics or audio: objects, their lifecycle, coroutines,
// game time and the saved preferences behave as the scripts expect.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public string name { get; set; }

		// A destroyed object counts as null, as in the engine.
		static bool IsNull (Object o)
		{
			return (object)o == null || o.destroyed;
		}

		public static implicit operator bool (Object o)
		{
			return !IsNull (o);
		}

		public static bool operator == (Object a, Object b)
		{
			return IsNull (a) ? IsNull (b) : ReferenceEquals (a, b);
		}

		public static bool operator != (Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals (object other)
		{
			return ReferenceEquals (this, other);
		}

		public override int GetHashCode ()
		{
			return base.GetHashCode ();
		}

		/// <summary>
		/// The first component of that type on an active object, of the loaded scene or kept.
		/// </summary>
		public static Object FindObjectOfType (Type type)
		{
			return EngineHost.Objects.SelectMany (g => g.components).FirstOrDefault (type.IsInstanceOfType);
		}

		public static void DontDestroyOnLoad (Object target)
		{
			((GameObject)target).kept = true;
		}

		public static void DestroyImmediate (Object obj)
		{
			((GameObject)obj).Destroy ();
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component> ();
		internal bool kept;

		public GameObject (string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add (transform);
			EngineHost.all.Add (this);
		}

		public Transform transform { get; private set; }
		public string tag { get; set; } = "Untagged";
		public bool activeSelf { get; private set; } = true;

		public bool activeInHierarchy
		{
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public T AddComponent<T> () where T : Component, new()
		{
			T c = new T { gameObject = this };
			components.Add (c);
			if (!EngineHost.building)
				EngineHost.Awake (c);
			return c;
		}

		public T GetComponent<T> ()
		{
			return components.OfType<T> ().FirstOrDefault ();
		}

		public void SetActive (bool value)
		{
			activeSelf = value;
			if (value && !EngineHost.building)
				EngineHost.AwakeTree (this);
		}

		public bool CompareTag (string tag)
		{
			return this.tag == tag;
		}

		internal void Destroy ()
		{
			destroyed = true;
			EngineHost.all.Remove (this);
			foreach (Component c in components)
				c.destroyed = true;
			foreach (Transform child in transform.children.ToList ())
				child.gameObject.Destroy ();
			transform.SetParent (null);
		}
	}

	public class Component : Object
	{
		internal bool awoken, started;

		public GameObject gameObject { get; internal set; }

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public T GetComponent<T> ()
		{
			return gameObject.GetComponent<T> ();
		}

		public bool CompareTag (string tag)
		{
			return gameObject.CompareTag (tag);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		/// <summary>
		/// Finds the coroutine method by name, private too, and runs it to its first yield at once.
		/// </summary>
		public void StartCoroutine (string methodName)
		{
			EngineHost.StartCoroutine (this, methodName, new object[0]);
		}

		public void StartCoroutine (string methodName, object value)
		{
			EngineHost.StartCoroutine (this, methodName, new[] { value });
		}

		public static void print (object message)
		{
			Debug.Log (message);
		}
	}

	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform> ();

		public Vector3 position { get; set; }
		public Quaternion rotation { get; set; } = Quaternion.identity;
		public Transform parent { get; private set; }

		public void SetParent (Transform newParent)
		{
			parent?.children.Remove (this);
			parent = newParent;
			newParent?.children.Add (this);
		}

		public void LookAt (Vector3 worldPosition)
		{
			rotation = Quaternion.LookRotation (worldPosition - position);
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator - (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public override string ToString ()
		{
			return string.Format (System.Globalization.CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
		}
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public static Quaternion identity
		{
			get { return new Quaternion { w = 1 }; }
		}

		/// <summary>
		/// Turns the forward axis (+z) to the direction with the world's up kept: a turn about y,
		/// then a tilt about x (positive looks down).
		/// </summary>
		public static Quaternion LookRotation (Vector3 forward)
		{
			double yaw = Math.Atan2 (forward.x, forward.z) / 2;
			double pitch = -Math.Atan2 (forward.y, Math.Sqrt (forward.x * forward.x + forward.z * forward.z)) / 2;
			return new Quaternion {
				x = (float)(Math.Cos (yaw) * Math.Sin (pitch)),
				y = (float)(Math.Sin (yaw) * Math.Cos (pitch)),
				z = (float)(-Math.Sin (yaw) * Math.Sin (pitch)),
				w = (float)(Math.Cos (yaw) * Math.Cos (pitch))
			};
		}

		/// <summary>
		/// The rotation as angles in degrees about x, y and z, applied z, x, y as in the engine.
		/// </summary>
		public Vector3 eulerAngles
		{
			get {
				double toDegrees = 180 / Math.PI;
				return new Vector3 (
					(float)(Math.Asin (Math.Clamp (2 * (w * x - y * z), -1, 1)) * toDegrees),
					(float)(Math.Atan2 (2 * (w * y + x * z), 1 - 2 * (x * x + y * y)) * toDegrees),
					(float)(Math.Atan2 (2 * (w * z + x * y), 1 - 2 * (x * x + z * z)) * toDegrees));
			}
		}
	}

	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class BoxCollider : Collider
	{
	}

	public class AudioSource : Behaviour
	{
		public float volume { get; set; } = 1;
	}

	public static class AudioListener
	{
		public static bool pause { get; set; }
	}

	public class Sprite : Object
	{
	}

	public static class Time
	{
		public static float timeScale { get; set; } = 1;
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.WriteLine (message);
		}

		public static void LogError (object message)
		{
			Console.WriteLine ("error: " + message);
		}
	}

	public static class Application
	{
		public static void OpenURL (string url)
		{
			Console.WriteLine ("open " + url);
		}
	}

	/// <summary>
	/// Waits in game time, which runs at Time.timeScale.
	/// </summary>
	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	/// <summary>
	/// Waits in unscaled time.
	/// </summary>
	public class WaitForSecondsRealtime
	{
		internal readonly float seconds;

		public WaitForSecondsRealtime (float seconds)
		{
			this.seconds = seconds;
		}
	}

	[AttributeUsage (AttributeTargets.Field)]
	public class SerializeField : Attribute
	{
	}

	[AttributeUsage (AttributeTargets.Field)]
	public class HideInInspector : Attribute
	{
	}

	/// <summary>
	/// The host's side of the engine: scenes, frames and triggers.
	/// </summary>
	public static class EngineHost
	{
		// Each frame adds this much unscaled time, and this much times Time.timeScale of game time.
		public const double FrameSeconds = 0.02;
		const BindingFlags AnyInstance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		internal static readonly List<GameObject> all = new List<GameObject> ();
		static readonly Dictionary<string, Action> builders = new Dictionary<string, Action> ();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo> ();
		static readonly List<Routine> routines = new List<Routine> ();
		internal static bool building;
		internal static string pendingScene;
		static double gameTime, realTime;

		public static string SceneName { get; private set; }

		/// <summary>
		/// The live objects that are active in the hierarchy, in the order they were made.
		/// </summary>
		public static List<GameObject> Objects
		{
			get { return all.Where (g => g.activeInHierarchy).ToList (); }
		}

		public static void RegisterScene (string name, Action build)
		{
			builders [name] = build;
		}

		/// <summary>
		/// One frame: a scene load asked for, Start where it has not run, Update, then coroutines.
		/// </summary>
		public static void Frame ()
		{
			if (pendingScene != null)
				Load ();
			foreach (MonoBehaviour c in Running ().Where (c => c.awoken && !c.started))
				if (Runs (c)) {
					c.started = true;
					Call (c, "Start");
				}
			foreach (MonoBehaviour c in Running ().Where (c => c.started))
				if (Runs (c))
					Call (c, "Update");
			foreach (Routine r in routines.ToList ())
				r.Step ();
			realTime += FrameSeconds;
			gameTime += FrameSeconds * Time.timeScale;
		}

		/// <summary>
		/// The mover enters the target's trigger: OnTriggerEnter runs on the mover's scripts while
		/// the target is active and its collider enabled.
		/// </summary>
		public static bool Enter (GameObject mover, GameObject target)
		{
			Collider col = target.GetComponent<Collider> ();
			if (!mover.activeInHierarchy || !target.activeInHierarchy || col == null || !col.enabled)
				return false;
			foreach (MonoBehaviour c in mover.components.OfType<MonoBehaviour> ().ToList ())
				Call (c, "OnTriggerEnter", col);
			return true;
		}

		static void Load ()
		{
			string scene = pendingScene;
			pendingScene = null;
			foreach (GameObject g in all.ToList ())
				if (!g.kept && !g.destroyed)
					g.Destroy ();
			SceneName = scene;
			building = true;
			try {
				builders [scene] ();
			} finally {
				building = false;
			}
			foreach (Component c in Objects.SelectMany (g => g.components).ToList ())
				Awake (c);
		}

		static List<MonoBehaviour> Running ()
		{
			return Objects.SelectMany (g => g.components).OfType<MonoBehaviour> ().ToList ();
		}

		static bool Runs (MonoBehaviour c)
		{
			return !c.destroyed && c.enabled && c.gameObject.activeInHierarchy;
		}

		internal static void Awake (Component c)
		{
			if (c.awoken || c.destroyed || !c.gameObject.activeInHierarchy)
				return;
			c.awoken = true;
			Call (c, "Awake");
		}

		internal static void AwakeTree (GameObject g)
		{
			foreach (Component c in g.components.ToList ())
				Awake (c);
			foreach (Transform child in g.transform.children.ToList ())
				AwakeTree (child.gameObject);
		}

		static MethodInfo Find (Type type, string name)
		{
			if (!methods.TryGetValue ((type, name), out MethodInfo m))
				methods [(type, name)] = m = type.GetMethod (name, AnyInstance);
			return m;
		}

		static object Call (Component c, string name, params object[] args)
		{
			MethodInfo m = Find (c.GetType (), name);
			try {
				return m?.Invoke (c, args);
			} catch (TargetInvocationException e) {
				Report (e.InnerException, c, name);
				return null;
			}
		}

		static void Report (Exception e, Component c, string name)
		{
			Console.WriteLine ("exception in " + c.GetType ().Name + "." + name + ": " + e.GetType ().Name + ": " + e.Message);
		}

		internal static void StartCoroutine (MonoBehaviour owner, string name, object[] args)
		{
			IEnumerator it = Call (owner, name, args) as IEnumerator;
			if (it == null) {
				Debug.LogError ("Coroutine '" + name + "' couldn't be started");
				return;
			}
			Routine r = new Routine { owner = owner, it = it, name = name };
			routines.Add (r);
			r.Step ();
		}

		class Routine
		{
			internal MonoBehaviour owner;
			internal IEnumerator it;
			internal string name;
			bool realtime;
			double until;

			internal void Step ()
			{
				if (!owner) {
					routines.Remove (this);
					return;
				}
				if ((realtime ? realTime : gameTime) < until - 1e-6)
					return;
				bool more;
				try {
					more = it.MoveNext ();
				} catch (Exception e) {
					Report (e, owner, name);
					more = false;
				}
				if (!more) {
					routines.Remove (this);
					return;
				}
				realtime = it.Current is WaitForSecondsRealtime;
				if (it.Current is WaitForSeconds wait)
					until = gameTime + wait.seconds;
				else if (it.Current is WaitForSecondsRealtime realWait)
					until = realTime + realWait.seconds;
				else
					until = 0;
			}
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		/// <summary>
		/// Takes effect at the start of the next frame.
		/// </summary>
		public static void LoadScene (string sceneName)
		{
			EngineHost.pendingScene = sceneName;
		}
	}
}

// Imported by the scripts, no type used.
namespace UnityEngine.Events { }
namespace UnityEngine.SocialPlatforms { }
