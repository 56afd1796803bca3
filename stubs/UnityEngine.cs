// Stand-in for the Unity engine's core (UnityEngine), which no registry serves. Plain and single-threaded:
// objects, scenes, frames, messages, time, input, contacts and an immediate-mode GUI that records what it
// draws. No physics engine, no renderer, no Java VM. Engine, at the end, is the stand-in's own control
// surface for the player and the tests.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class SerializeField : Attribute { }
	public class ExecuteInEditMode : Attribute { }
	public class AddComponentMenu : Attribute { public AddComponentMenu (string menuName) { } }
	public class ContextMenu : Attribute { public ContextMenu (string itemName) { } }

	public class Object
	{
		public string name;
		internal bool destroyed;
		internal virtual bool Gone { get { return destroyed; } }

		// As in Unity, a destroyed object compares equal to null.
		static bool Null (Object o) { return (object)o == null || o.Gone; }
		public static bool operator == (Object a, Object b) { return Null (a) ? Null (b) : (object)a == (object)b; }
		public static bool operator != (Object a, Object b) { return !(a == b); }

		public static void Destroy (Object obj) { Engine.doomed.Add (obj); }
		public static void DontDestroyOnLoad (Object target) { (target as GameObject ?? ((Component)target).gameObject).kept = true; }

		/// <summary>
		/// Unity clones any Object, a component included, but this cast accepts only a GameObject;
		/// anything else throws InvalidCastException.
		/// </summary>
		public static Object Instantiate (Object original)
		{
			Transform t = ((GameObject)original).transform;
			return Instantiate (original, t.position, t.rotation);
		}

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = Engine.Copy ((GameObject)original, null);
			// The clone is always active here, even when the original is an inactive prefab such
			// as the Bomb or Seed objects, whereas Unity's clone keeps the original's active
			// state.
			copy.self = true;
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Engine.Wake ();
			return copy;
		}

		public static T FindObjectOfType<T> () where T : Object { return FindObjectsOfType<T> ().FirstOrDefault (); }
		public static T[] FindObjectsOfType<T> () where T : Object { return Engine.Live ().OfType<T> ().ToArray (); }

		public static Object[] FindObjectsOfType (Type type)
		{
			Object[] found = Engine.Live ().Where (type.IsInstanceOfType).ToArray ();
			Array typed = Array.CreateInstance (type, found.Length);
			Array.Copy (found, typed, found.Length);
			return (Object[])typed;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		internal bool self = true, kept;
		internal List<Component> comps = new List<Component> ();

		public GameObject (string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			comps.Add (transform);
			Engine.objects.Add (this);
		}

		public bool activeSelf { get { return self; } }
		public bool activeInHierarchy { get { return self && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		/// <summary>
		/// No OnEnable or OnDisable is sent, although Unity sends them when an object is switched
		/// on or off.
		/// </summary>
		public void SetActive (bool value) { self = value; Engine.Wake (); }
		public T GetComponent<T> () { return comps.OfType<T> ().FirstOrDefault (); }

		public T AddComponent<T> () where T : Component, new ()
		{
			T c = new T { gameObject = this };
			comps.Add (c);
			Engine.Serialize (c);
			Engine.Wake ();
			return c;
		}

		/// <summary>
		/// Only an exact name matches, while Unity also accepts a path of names separated by "/".
		/// </summary>
		public static GameObject Find (string name) { return Engine.objects.FirstOrDefault (g => g.name == name && g.activeInHierarchy); }
		public static GameObject[] FindGameObjectsWithTag (string tag) { return Engine.objects.Where (g => g.tag == tag && g.activeInHierarchy).ToArray (); }
	}

	public class Component : Object
	{
		public GameObject gameObject;
		internal override bool Gone { get { return destroyed || gameObject.Gone; } }
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T> () { return gameObject.GetComponent<T> (); }
		internal Component Clone () { return (Component)MemberwiseClone (); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
		internal bool awoken, started;
		public bool isActiveAndEnabled { get { return enabled && gameObject.activeInHierarchy; } }
	}

	public class MonoBehaviour : Behaviour
	{
		public void Invoke (string methodName, float time) { Engine.invokes.Add ((this, methodName, Engine.time + time)); }
		public void StartCoroutine (IEnumerator routine) { Engine.Step (new Engine.Routine { owner = this, it = routine }); }
		public void StartCoroutine (string methodName) { StartCoroutine ((IEnumerator)Engine.Send (this, methodName)); }
	}

	public class Transform : Component
	{
		public Vector3 localPosition;
		internal Quaternion localRotation = Quaternion.identity;
		Transform parentTransform;
		List<Transform> children = new List<Transform> ();

		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.position + parentTransform.rotation * localPosition; }
			set { localPosition = parentTransform == null ? value : Quaternion.Inverse (parentTransform.rotation) * (value - parentTransform.position); }
		}

		public Quaternion rotation
		{
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse (parentTransform.rotation) * value; }
		}

		// Setting the parent keeps the world position and rotation.
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				if (parentTransform != null)
					parentTransform.children.Remove (this);
				parentTransform = value;
				if (parentTransform != null)
					parentTransform.children.Add (this);
				position = p;
				rotation = r;
			}
		}

		public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild (int index) { return children[index]; }
		public Transform Find (string n) { return children.FirstOrDefault (c => c.gameObject.name == n); }
		public void LookAt (Transform target) { rotation = Quaternion.Look (target.position - position); }
		public Vector3 forward { get { return rotation * new Vector3 (0, 0, 1); } }
		public Vector3 up { get { return rotation * Vector3.up; } }
		public Vector3 right { get { return rotation * new Vector3 (1, 0, 0); } }
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
		public static Vector2 zero { get { return new Vector2 (0, 0); } }
		public static bool operator == (Vector2 a, Vector2 b) { return a.x == b.x && a.y == b.y; }
		public static bool operator != (Vector2 a, Vector2 b) { return !(a == b); }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 one { get { return new Vector3 (1, 1, 1); } }
		public static Vector3 up { get { return new Vector3 (0, 1, 0); } }
		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator * (float d, Vector3 a) { return a * d; }
		public static float Dot (Vector3 a, Vector3 b) { return a.x * b.x + a.y * b.y + a.z * b.z; }
		public float magnitude { get { return (float)Math.Sqrt (Dot (this, this)); } }
		public Vector3 normalized { get { return magnitude > 1e-5f ? this * (1 / magnitude) : new Vector3 (); } }
		public override string ToString () { return FormattableString.Invariant ($"({x:F2}, {y:F2}, {z:F2})"); }
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion (float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion identity { get { return new Quaternion (0, 0, 0, 1); } }

		public static Quaternion operator * (Quaternion a, Quaternion b)
		{
			return new Quaternion (a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y, a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
				a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x, a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator * (Quaternion q, Vector3 v)
		{
			Vector3 u = new Vector3 (q.x, q.y, q.z), t = 2 * Cross (u, v);
			return v + q.w * t + Cross (u, t);
		}

		static Vector3 Cross (Vector3 a, Vector3 b) { return new Vector3 (a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x); }
		internal static Quaternion Inverse (Quaternion q) { return new Quaternion (-q.x, -q.y, -q.z, q.w); }

		internal static Quaternion Axis (Vector3 axis, float radians)
		{
			float s = (float)Math.Sin (radians / 2);
			return new Quaternion (axis.x * s, axis.y * s, axis.z * s, (float)Math.Cos (radians / 2));
		}

		// Faces along f with the world up: a turn about y, then a tilt about x.
		internal static Quaternion Look (Vector3 f)
		{
			f = f.normalized;
			return Axis (Vector3.up, (float)Math.Atan2 (f.x, f.z)) * Axis (new Vector3 (1, 0, 0), -(float)Math.Asin (f.y));
		}
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect (float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public float yMin { get { return y; } }
		public float yMax { get { return y + height; } }
		public void Set (float x, float y, float width, float height) { this = new Rect (x, y, width, height); }
	}

	public static class Mathf
	{
		public static float Max (float a, float b) { return Math.Max (a, b); }
		public static int RoundToInt (float f) { return (int)Math.Round (f); }
	}

	public static class Random
	{
		static System.Random random = new System.Random ();
		/// <summary>
		/// The result never reaches max, since NextDouble stays below 1, whereas Unity's float
		/// Range includes max.
		/// </summary>
		public static float Range (float min, float max) { return min + (float)random.NextDouble () * (max - min); }
	}

	public static class Time
	{
		public static float deltaTime, timeScale = 1;
	}

	/// <summary>
	/// Only these five keys exist, and their numeric values differ from Unity's KeyCode values.
	/// </summary>
	public enum KeyCode { Escape, L, E, H, Space }

	public static class Input
	{
		public static bool GetKeyDown (KeyCode key) { return Engine.keys.Contains (key); }
		// As Unity's default input settings, "Jump" is the space bar.
		public static bool GetButtonDown (string buttonName) { return buttonName == "Jump" && GetKeyDown (KeyCode.Space); }

		/// <summary>
		/// An axis never set gives 0, where Unity throws for an axis that is not set up. Values
		/// come back exactly as set, without Unity's smoothing.
		/// </summary>
		public static float GetAxis (string axisName)
		{
			float value;
			Engine.axes.TryGetValue (axisName, out value);
			return value;
		}
	}

	public static class Screen
	{
		public static int width, height;
		public static float dpi;
	}

	public enum RuntimePlatform { WindowsPlayer, Android, LinuxPlayer }

	public static class Application
	{
		public static int loadedLevel;
		public static string identifier, streamingAssetsPath, persistentDataPath;
		public static RuntimePlatform platform;
		public static void LoadLevel (int index) { Engine.next = index; }
		/// <summary>
		/// An unknown name gives index -1, which leaves next at -1, so nothing loads and no error
		/// is logged, unlike Unity.
		/// </summary>
		public static void LoadLevel (string name) { LoadLevel (Engine.scenes.FindIndex (s => s.name == name)); }

		public static AsyncOperation LoadLevelAsync (string levelName)
		{
			LoadLevel (levelName);
			return Engine.op = new AsyncOperation ();
		}

		/// <summary>
		/// Prints the URL instead of opening it.
		/// </summary>
		public static void OpenURL (string url) { Console.WriteLine ("open " + url); }

		public static void Quit ()
		{
			Console.WriteLine ("quit");
			Engine.quit = true;
		}
	}

	public class AsyncOperation
	{
		public bool isDone;
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Prefs live only in memory and Engine.Reset clears them, while Unity keeps them between
		/// runs.
		/// </summary>
		internal static Dictionary<string, object> prefs = new Dictionary<string, object> ();
		public static bool HasKey (string key) { return prefs.ContainsKey (key); }
		public static string GetString (string key) { return HasKey (key) ? prefs[key] as string ?? "" : ""; }
		public static void SetString (string key, string value) { prefs[key] = value; }
		public static int GetInt (string key) { return HasKey (key) && prefs[key] is int ? (int)prefs[key] : 0; }
		public static void SetInt (string key, int value) { prefs[key] = value; }
	}

	public static class Debug
	{
		public static void Log (object message) { Console.WriteLine (message); }
		public static void LogError (object message) { Console.WriteLine ("error: " + message); }
	}

	public class Camera : Behaviour
	{
		public static Camera main { get { return Object.FindObjectsOfType<Camera> ().FirstOrDefault (c => c.gameObject.tag == "MainCamera"); } }
	}

	public class Collider : Component
	{
		public bool isTrigger;
	}

	public class CapsuleCollider : Collider { }
	public class MeshCollider : Collider { }
	public class Collision { }

	public static class Physics
	{
		public static void IgnoreCollision (Collider collider1, Collider collider2) { Engine.ignored.Add ((collider1, collider2)); }
	}

	// Mass 1, no gravity and no drag: forces change the velocities, each fixed step moves and turns the body.
	public class Rigidbody : Component
	{
		public Vector3 velocity, angularVelocity;
		public void AddForce (Vector3 force) { velocity = velocity + force * Engine.step; }
		public void AddTorque (Vector3 torque) { angularVelocity = angularVelocity + torque * Engine.step; }
	}

	public class Animator : Behaviour
	{
		public float speed = 1;
		public bool applyRootMotion;
		public List<string> triggers = new List<string> ();
		public Dictionary<string, float> floats = new Dictionary<string, float> ();
		/// <summary>
		/// Triggers pile up and are never consumed here, unlike Unity, which resets a trigger once
		/// a transition uses it.
		/// </summary>
		public void SetTrigger (string name) { triggers.Add (name); }
		public void SetFloat (string name, float value) { floats[name] = value; }
	}

	// A blank placeholder: a name and a size, no pixels.
	public class Texture2D : Object
	{
		public int width, height;
		public Texture2D (int width, int height) { this.width = width; this.height = height; }
	}

	public class RenderTexture { }

	public class Material : Object
	{
		Dictionary<string, float> values = new Dictionary<string, float> ();
		public void SetFloat (string name, float value) { values[name] = value; }
		public float GetFloat (string name) { return values[name]; }
	}

	public class GUIContent { }
	public class GUIStyleState { public Texture2D background; }

	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState (), active = new GUIStyleState ();
	}

	public static class GUI
	{
		public static void DrawTexture (Rect position, Texture2D image) { Engine.draws.Add ((image, position)); }

		// True when this frame's tap point (GUI coordinates, origin top left) lies in the button.
		public static bool Button (Rect position, GUIContent content, GUIStyle style)
		{
			DrawTexture (position, style.normal.background);
			return Engine.tap is Vector2 t && t.x >= position.x && t.x < position.x + position.width && t.y >= position.yMin && t.y < position.yMax;
		}
	}

	public class WWW
	{
		public string error;
		public byte[] bytes = new byte[0];

		// Reads a file:// URL or a local path at once.
		public WWW (string url)
		{
			try
			{
				bytes = File.ReadAllBytes (url.StartsWith ("file://") ? url.Substring (7) : url);
			}
			catch (Exception e)
			{
				error = e.Message;
			}
		}
	}

	public static class ScreenCapture
	{
		// Writes a blank placeholder file: there is no renderer to capture.
		public static void CaptureScreenshot (string filename, int superSize)
		{
			Directory.CreateDirectory (Path.GetDirectoryName (Path.GetFullPath (filename)));
			File.WriteAllBytes (filename, new byte[0]);
			Console.WriteLine ("screenshot " + filename);
		}
	}

	public class AndroidJavaObject : IDisposable
	{
		public AndroidJavaObject (string className) { throw new NotSupportedException ("no Java VM here for " + className); }
		public T Call<T> (string methodName) { return default (T); }
		public void Dispose () { }
	}

	public static class Engine
	{
		public const float step = 0.02f;
		public static bool quit;
		public static Vector2? tap;
		public static HashSet<KeyCode> keys = new HashSet<KeyCode> ();
		public static Dictionary<string, float> axes = new Dictionary<string, float> ();
		public static List<(Texture2D texture, Rect rect)> draws = new List<(Texture2D, Rect)> ();
		public static List<GameObject> objects = new List<GameObject> ();
		internal static List<Object> doomed = new List<Object> ();
		internal static List<(string name, Action build)> scenes = new List<(string, Action)> ();
		internal static List<(MonoBehaviour owner, string method, float due)> invokes = new List<(MonoBehaviour, string, float)> ();
		internal static List<(Collider a, Collider b)> ignored = new List<(Collider, Collider)> (), touching = new List<(Collider, Collider)> ();
		static List<Routine> routines = new List<Routine> ();
		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo> ();
		internal static int next = -1;
		internal static float time;
		internal static AsyncOperation op;
		static int frame;
		static bool building, loadedOnce;

		internal class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator it;
			public AsyncOperation op;
			public float until;
			public int frame;
		}

		// Clears objects, scenes, time, input, prefs and screen; the scripts' own statics stay.
		public static void Reset ()
		{
			foreach (GameObject g in objects)
				g.destroyed = true;
			foreach (IList list in new IList[] { objects, doomed, scenes, invokes, ignored, touching, routines, draws })
				list.Clear ();
			keys.Clear ();
			axes.Clear ();
			PlayerPrefs.prefs.Clear ();
			UnityStandardAssets.CrossPlatformInput.Joystick.joyStickInput = Vector2.zero;
			tap = null;
			op = null;
			next = -1;
			time = frame = 0;
			quit = loadedOnce = false;
			Time.timeScale = 1;
			Screen.width = 1280;
			Screen.height = 720;
			Screen.dpi = 0;
			Application.platform = RuntimePlatform.LinuxPlayer;
			Application.streamingAssetsPath = Path.Combine (AppContext.BaseDirectory, "StreamingAssets");
			Application.persistentDataPath = Path.GetTempPath ();
		}

		public static void AddScene (string name, Action build) { scenes.Add ((name, build)); }

		public static void Load (int index)
		{
			doomed.AddRange (objects.Where (g => g.transform.parent == null && !g.kept));
			Flush ();
			Application.loadedLevel = index;
			building = true;
			scenes[index].build ();
			building = false;
			Wake ();
			Flush ();
			Console.WriteLine ("scene " + index + " " + scenes[index].name);
			// Unity sends no OnLevelWasLoaded at start-up.
			if (loadedOnce)
				Each (b => Send (b, "OnLevelWasLoaded", index));
			loadedOnce = true;
			if (op != null)
				op.isDone = true;
			op = null;
		}

		// input, where given, runs after the Start calls, as the player's typed command.
		public static void Frame (Action input = null)
		{
			frame++;
			// Every frame advances exactly step seconds times timeScale and runs FixedUpdate at
			// most once. Unity's deltaTime is the measured frame time, and FixedUpdate may run
			// zero or several times in one frame.
			Time.deltaTime = step * Time.timeScale;
			time += Time.deltaTime;
			Each (b => {
				if (!b.started)
				{
					b.started = true;
					Send (b, "Start");
				}
			});
			if (input != null)
				input ();
			if (Time.timeScale > 0)
			{
				Each (b => Send (b, "FixedUpdate"));
				foreach (var t in touching.ToList ())
					Collide (t.a, t.b, "Stay");
				foreach (Rigidbody r in Live ().OfType<Rigidbody> ().ToList ())
				{
					r.transform.position = r.transform.position + r.velocity * step;
					float turn = r.angularVelocity.magnitude * step;
					if (turn > 0)
						r.transform.rotation = Quaternion.Axis (r.angularVelocity.normalized, turn) * r.transform.rotation;
				}
			}
			Each (b => Send (b, "Update"));
			foreach (var i in invokes.Where (i => time >= i.due).ToList ())
			{
				invokes.Remove (i);
				if (!i.owner.Gone)
					Send (i.owner, i.method);
			}
			foreach (Routine r in routines.ToList ())
				if (r.owner.Gone)
					routines.Remove (r);
				else if (r.frame < frame && time >= r.until && (r.op == null || r.op.isDone))
					Step (r);
			Each (b => Send (b, "LateUpdate"));
			foreach (Camera c in Object.FindObjectsOfType<Camera> ())
				if (c.enabled)
					Tell (c.gameObject, "OnRenderImage", null, null);
			draws.Clear ();
			Each (b => Send (b, "OnGUI"));
			keys.Clear ();
			tap = null;
			Flush ();
			if (next >= 0)
			{
				int index = next;
				next = -1;
				Load (index);
			}
		}

		// The first colliders of a and b meet (Touch) or part; a trigger on either side makes it a trigger contact.
		public static void Touch (GameObject a, GameObject b) { Contact (a, b, true); }
		public static void Part (GameObject a, GameObject b) { Contact (a, b, false); }

		static void Contact (GameObject a, GameObject b, bool enter)
		{
			Collider ca = a.GetComponent<Collider> (), cb = b.GetComponent<Collider> ();
			if (ca == null || cb == null || ignored.Any (p => p.a == ca && p.b == cb || p.a == cb && p.b == ca))
				return;
			if (ca.isTrigger || cb.isTrigger)
			{
				Tell (a, enter ? "OnTriggerEnter" : "OnTriggerExit", cb);
				Tell (b, enter ? "OnTriggerEnter" : "OnTriggerExit", ca);
			}
			else if (enter)
			{
				touching.Add ((ca, cb));
				Collide (ca, cb, "Enter");
				Collide (ca, cb, "Stay");
			}
			else
			{
				touching.RemoveAll (t => t.a == ca && t.b == cb || t.a == cb && t.b == ca);
				Collide (ca, cb, "Exit");
			}
		}

		static void Collide (Collider a, Collider b, string phase)
		{
			if (a.Gone || b.Gone)
				touching.Remove ((a, b));
			else
			{
				Tell (a.gameObject, "OnCollision" + phase, new Collision ());
				Tell (b.gameObject, "OnCollision" + phase, new Collision ());
			}
		}

		internal static IEnumerable<Component> Live () { return objects.Where (g => g.activeInHierarchy).SelectMany (g => g.comps); }

		static void Each (Action<Behaviour> act)
		{
			foreach (Behaviour b in Live ().OfType<Behaviour> ().ToList ())
				if (b.isActiveAndEnabled && !b.Gone)
					act (b);
		}

		static void Tell (GameObject g, string message, params object[] args)
		{
			foreach (Behaviour b in g.comps.OfType<Behaviour> ().ToList ())
				if (b.isActiveAndEnabled)
					Send (b, message, args);
		}

		// Calls a method by name, private ones too, as Unity's messages do; a missing method is skipped.
		internal static object Send (Behaviour b, string name, params object[] args)
		{
			MethodInfo m;
			if (!methods.TryGetValue ((b.GetType (), name), out m))
				methods[(b.GetType (), name)] = m = b.GetType ().GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
					.FirstOrDefault (x => x.Name == name && x.GetParameters ().Length == args.Length);
			return m == null ? null : m.Invoke (b, BindingFlags.DoNotWrapExceptions, null, args, null);
		}

		// Awake, for each behaviour of an active object that has had none; while a scene is built, after the build.
		internal static void Wake ()
		{
			if (building)
				return;
			foreach (Behaviour b in Live ().OfType<Behaviour> ().ToList ())
				if (!b.awoken && !b.Gone)
				{
					b.awoken = true;
					Send (b, "Awake");
				}
		}

		// As Unity's serializer does, public and [SerializeField] strings, arrays and lists are never null.
		internal static void Serialize (Component c)
		{
			foreach (FieldInfo f in c.GetType ().GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
				if ((f.IsPublic || f.IsDefined (typeof (SerializeField))) && f.GetValue (c) == null)
				{
					Type t = f.FieldType;
					if (t == typeof (string))
						f.SetValue (c, "");
					else if (t.IsArray)
						f.SetValue (c, Array.CreateInstance (t.GetElementType (), 0));
					else if (t.IsGenericType && t.GetGenericTypeDefinition () == typeof (List<>))
						f.SetValue (c, Activator.CreateInstance (t));
				}
		}

		internal static void Step (Routine r)
		{
			r.frame = frame;
			routines.Remove (r);
			if (!r.it.MoveNext ())
				return;
			routines.Add (r);
			r.op = r.it.Current as AsyncOperation;
			WaitForSeconds wait = r.it.Current as WaitForSeconds;
			r.until = wait == null ? 0 : time + wait.seconds;
		}

		internal static GameObject Copy (GameObject from, Transform parent)
		{
			GameObject g = new GameObject (parent == null ? from.name + "(Clone)" : from.name) { tag = from.tag, self = from.self };
			g.transform.parent = parent;
			g.transform.localPosition = from.transform.localPosition;
			g.transform.localRotation = from.transform.localRotation;
			foreach (Component c in from.comps.Where (c => !(c is Transform)))
			{
				Component k = c.Clone ();
				k.gameObject = g;
				if (k is Behaviour b)
					b.awoken = b.started = false;
				g.comps.Add (k);
			}
			for (int i = 0; i < from.transform.childCount; i++)
				Copy (from.transform.GetChild (i).gameObject, g.transform);
			return g;
		}

		// Destroys at the end of the frame, children with it.
		static void Flush ()
		{
			while (doomed.Count > 0)
			{
				Kill (doomed[0]);
				doomed.RemoveAt (0);
			}
		}

		static void Kill (Object o)
		{
			GameObject g = o as GameObject;
			if (o.destroyed)
				return;
			if (g == null)
			{
				o.destroyed = true;
				((Component)o).gameObject.comps.Remove ((Component)o);
				return;
			}
			for (int i = g.transform.childCount - 1; i >= 0; i--)
				Kill (g.transform.GetChild (i).gameObject);
			foreach (Behaviour b in g.comps.OfType<Behaviour> ().Where (b => b.awoken).ToList ())
				Send (b, "OnDestroy");
			g.destroyed = true;
			g.transform.parent = null;
			objects.Remove (g);
		}
	}
}
