// Stand-in for the Unity engine: not a rebuilt Unity, only the members that src/, the example and the
// tests call, behaving as the scripts expect of Unity. Host is the player loop that Unity would run.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		internal static List<GameObject> objects = new List<GameObject> ();
		internal static List<MonoBehaviour> pending = new List<MonoBehaviour> ();
		static List<(MonoBehaviour b, IEnumerator e, int frame)> routines = new List<(MonoBehaviour, IEnumerator, int)> ();
		static Dictionary<GameObject, float> doomed = new Dictionary<GameObject, float> ();
		static int frame;

		static float Now => frame * Time.deltaTime;

		// Awake of every new behaviour before any Start, then Update, coroutines, and the frame's end.
		public static void Frame ()
		{
			var starting = pending.Where (b => b.gameObject.Live).ToList ();
			pending.RemoveAll (starting.Contains);
			// Awake waits for the next Frame here, unlike Unity, which calls it as soon as a
			// behaviour is added to an active object.
			foreach (var b in starting) Call (b, "Awake");
			foreach (var b in starting) Call (b, "Start");
			foreach (var b in objects.SelectMany (o => o.components.OfType<MonoBehaviour> ()).Where (b => !pending.Contains (b)).ToList ())
				if (b.enabled && b.gameObject.Live) Call (b, "Update");
			Resume (r => r.frame < frame && !(r.e.Current is WaitForEndOfFrame));
			Resume (r => r.e.Current is WaitForEndOfFrame);
			frame++;
			foreach (var d in doomed.Where (d => d.Value <= Now + 1e-4f).ToList ()) {
				doomed.Remove (d.Key);
				Remove (d.Key);
			}
		}

		public static void Run (float seconds)
		{
			for (int i = Mathf.RoundToInt (seconds / Time.deltaTime); i > 0; i--) Frame ();
		}

		public static void Clear ()
		{
			objects.Clear ();
			pending.Clear ();
			routines.Clear ();
			doomed.Clear ();
		}

		static void Resume (Func<(MonoBehaviour b, IEnumerator e, int frame), bool> due)
		{
			foreach (var r in routines.Where (due).ToList ()) {
				routines.Remove (r);
				Step (r.b, r.e);
			}
		}

		internal static void Step (MonoBehaviour b, IEnumerator e)
		{
			if (e.MoveNext ()) routines.Add ((b, e, frame));
		}

		// Finds the method by name, private ones too, and starts it as a coroutine when it is one.
		internal static bool Call (MonoBehaviour b, string method)
		{
			var m = b.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
			if (m == null) return false;
			if (m.Invoke (b, null) is IEnumerator e) Step (b, e);
			return true;
		}

		internal static void Destroy (GameObject go, float t) => doomed[go] = Now + t;

		static void Remove (GameObject go)
		{
			objects.Remove (go);
			foreach (var c in go.transform.children.ToList ()) Remove (c.gameObject);
			go.transform.parent = null;
		}
	}

	public class Object
	{
		public string name;

		// Only objects leave the scene; an asset such as a texture has nothing to free here.
		public static void Destroy (Object obj, float t = 0f)
		{
			// A component passed here stays on its object, unlike Unity, which removes it.
			if (obj is GameObject go) Host.Destroy (go, t);
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component> ();
		bool active = true;
		public Transform transform;

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			Host.objects.Add (this);
		}

		public bool activeSelf => active;
		internal bool Live => active && Host.objects.Contains (this) && (transform.parent == null || transform.parent.gameObject.Live);

		public T AddComponent<T> () where T : Component, new()
		{
			var c = new T { gameObject = this };
			components.Add (c);
			if (c is MonoBehaviour b) Host.pending.Add (b);
			return c;
		}

		public T GetComponent<T> () where T : class => components.OfType<T> ().FirstOrDefault ();

		/// <summary>
		/// Only a flag changes here; Unity also calls OnEnable or OnDisable on the object's
		/// behaviours.
		/// </summary>
		public void SetActive (bool value) => active = value;

		public void SendMessage (string method, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			bool received = false;
			foreach (var b in components.OfType<MonoBehaviour> ().ToList ()) received |= Host.Call (b, method);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError ("SendMessage " + method + " has no receiver!");
		}

		// A name with '/' is a path from a root object down through its children.
		public static GameObject Find (string path)
		{
			var parts = path.Split ('/');
			var go = Host.objects.FirstOrDefault (o => o.name == parts[0] && o.Live && (parts.Length == 1 || o.transform.parent == null));
			for (int i = 1; go != null && i < parts.Length; i++) go = go.transform.Find (parts[i])?.gameObject;
			return go != null && go.Live ? go : null;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;

		public T GetComponent<T> () where T : class => gameObject.GetComponent<T> ();

		public T GetComponentInChildren<T> () where T : class =>
			GetComponent<T> () ?? transform.children.Select (c => c.GetComponentInChildren<T> ()).FirstOrDefault (c => c != null);
	}

	public class Transform : Component, IEnumerable
	{
		/// <summary>
		/// This is a plain field, so moving a parent leaves its children's position as it is; in
		/// Unity, position is in world space and follows the parent.
		/// </summary>
		public Vector3 position;
		public Vector3 localScale = Vector3.one;
		internal List<Transform> children = new List<Transform> ();
		Transform parentTr;

		public Transform parent {
			get => parentTr;
			set {
				parentTr?.children.Remove (this);
				parentTr = value;
				parentTr?.children.Add (this);
			}
		}

		public Transform Find (string childName) => children.FirstOrDefault (c => c.gameObject.name == childName);

		public IEnumerator GetEnumerator () => children.GetEnumerator ();
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		/// <summary>
		/// Returns nothing, where Unity returns a Coroutine that StopCoroutine can take.
		/// </summary>
		public void StartCoroutine (IEnumerator routine) => Host.Step (this, routine);
	}

	public class WaitForEndOfFrame { }

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public static class Debug
	{
		public static void Log (object message) => Console.WriteLine (message);
		public static void LogError (object message) => Console.WriteLine ("Error: " + message);
	}

	public static class Mathf
	{
		// Halves round to even, as Unity's does.
		public static int RoundToInt (float f) => (int)Math.Round (f);
	}

	public static class Time
	{
		/// <summary>
		/// Fixed and settable here, while Unity's deltaTime is read-only and measured each frame.
		/// </summary>
		public static float deltaTime = 1f / 60f;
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

		public static Vector3 one => new Vector3 (1f, 1f, 1f);
		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator * (Vector3 a, float d) => new Vector3 (a.x * d, a.y * d, a.z * d);
		public override string ToString () => $"({x:F2}, {y:F2}, {z:F2})";
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color (float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color white => new Color (1f, 1f, 1f, 1f);
		public override string ToString () => $"RGBA({r:F3}, {g:F3}, {b:F3}, {a:F3})";
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public class SpriteRenderer : Behaviour { }

	// Keeps the parameter values and plays nothing.
	public class Animator : Behaviour
	{
		Dictionary<string, bool> values = new Dictionary<string, bool> ();

		public void SetTrigger (string param) => values[param] = true;
		public void SetBool (string param, bool value) => values[param] = value;
		public bool GetBool (string param) => values.TryGetValue (param, out var v) && v;
	}

	public class AudioClip : Object
	{
		// A silent placeholder: there is no sound data here.
		public static AudioClip Create (string name, int lengthSamples, int channels, int frequency, bool stream) => new AudioClip { name = name };
	}

	// There is no sound device, so a played clip is logged by name.
	public class AudioSource : Behaviour
	{
		public void PlayOneShot (AudioClip clip) => Debug.Log ("Sound: " + clip.name);
	}

	public static class Application
	{
		/// <summary>
		/// Always false here; Unity gives true when the game runs inside the editor.
		/// </summary>
		public static bool isEditor => false;

		public static string identifier => "com.company.game";

		public static string persistentDataPath => Directory.CreateDirectory (Path.Combine (Path.GetTempPath (), "game-data")).FullName;

		public static void OpenURL (string url) => Debug.Log ("OpenURL: " + url);
	}

	public static class Screen
	{
		/// <summary>
		/// A fixed size here; Unity reports the actual screen.
		/// </summary>
		public static int width => 1280;
		public static int height => 720;
	}

	public static class Social
	{
		public static SocialPlatforms.ISocialPlatform Active;
		public static SocialPlatforms.ILocalUser localUser => Active.localUser;

		public static void ReportScore (long score, string board, Action<bool> callback) => Active.ReportScore (score, board, callback);
		public static void ShowLeaderboardUI () => Active.ShowLeaderboardUI ();
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text;
	}

	public class Image : Behaviour
	{
		public Color color = Color.white;
	}
}

namespace UnityEngine.EventSystems
{
	public class PointerEventData { }

	public interface IPointerDownHandler
	{
		void OnPointerDown (PointerEventData eventData);
	}

	public interface IPointerUpHandler
	{
		void OnPointerUp (PointerEventData eventData);
	}
}

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		bool authenticated { get; }
		void Authenticate (Action<bool> callback);
	}

	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }
		void ReportScore (long score, string board, Action<bool> callback);
		void ShowLeaderboardUI ();
	}
}

namespace UnityEngine.SceneManagement
{
	// Only a type, so that the scripts' using compiles.
	public static class SceneManager { }
}
