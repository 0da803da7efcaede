// Stand-in for the Unity engine (UnityEngine): only the members that the game's scripts and the start
// call, with the engine's semantics that they rely on. It is not an engine: no physics, rendering or
// sound. What a player would see or hear is printed as one line instead. Engine is the host's side:
// it takes the scene builder, runs frames and starts the game. A prefab is an object that the
// builder keeps out of the scene (MakePrefab); Instantiate brings a copy of it in.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using N = System.Numerics;

namespace UnityEngine {

/// <summary>The host's side of the engine: scenes, frames, life cycle and printing.</summary>
public static class Engine {
	public const float step = 0.02f;					/* fixed frame time                     */
	static Action<int> build;							/* builds scene N into the world        */
	public static List<GameObject> objects = new List<GameObject> ();
	internal static List<Routine> routines = new List<Routine> ();
	internal static List<Invocation> invokes = new List<Invocation> ();
	internal static List<GameObject> doomed = new List<GameObject> ();
	internal static AsyncOperation async;				/* the level load being waited for      */
	internal static int pending = -1;					/* level to load at the end of the frame*/
	internal static bool loading;						/* true while the builder runs          */
	static Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo> ();

	/// <summary>Prints what a player would see or hear; quiet while a scene is built.</summary>
	public static void Print (string line) {
		if (!loading) Console.WriteLine (line);
	}

	/// <summary>Clears the world and the saved data, then loads scene 0 through the builder.</summary>
	public static void Begin (Action<int> builder) {
		foreach (var o in objects.ToArray ()) Kill (o);
		routines.Clear (); invokes.Clear (); doomed.Clear ();
		PlayerPrefs.DeleteAll ();
		Time.timeScale = 1;
		Input.axes.Clear ();
		Input.acceleration = Vector3.zero;
		build = builder;
		pending = 0;
		EndOfFrame ();
	}

	/// <summary>Runs frames for the given seconds of real time.</summary>
	public static void Run (float seconds) {
		for (int i = 0; i < Math.Round (seconds / step); i++) Frame ();
	}

	/// <summary>Runs one frame; the host's event (a button, a trigger) comes after Start, before Update.</summary>
	public static void Frame (Action host_event = null) {
		Time.deltaTime = step * Time.timeScale;
		var live = objects.Where (o => o.activeInHierarchy).SelectMany (o => o.components.OfType<MonoBehaviour> ())
			.Where (b => b.awake && b.enabled).ToArray ();
		foreach (var b in live) {
			if (b.started || !Alive (b)) continue;
			b.started = true;
			if (Call (b, "Start") is IEnumerator e) b.StartCoroutine (e);
		}
		host_event?.Invoke ();
		foreach (var b in live) if (Alive (b)) Call (b, "Update");
		foreach (var v in invokes.ToArray ()) {
			v.time -= Time.deltaTime;
			while (!v.done && v.time <= 0 && v.owner != null) {
				if (v.rate > 0) v.time += v.rate; else v.done = true;
				Call (v.owner, v.method);
			}
		}
		invokes.RemoveAll (v => v.done || v.owner == null);
		foreach (var r in routines.ToArray ()) {
			if (r.done || !Alive (r.owner)) continue;
			object c = r.body.Current;
			if (c is WaitForEndOfFrame || c is AsyncOperation a && !a.isDone) continue;
			if ((r.wait -= Time.deltaTime) <= 0) r.Step ();
		}
		foreach (var b in live) if (Alive (b)) Call (b, "LateUpdate");
		EndOfFrame ();
	}

	/// <summary>Ends the frame: destroys what was destroyed, resumes end-of-frame waits, loads a level.</summary>
	static void EndOfFrame () {
		var dead = doomed.ToArray ();
		doomed.Clear ();
		foreach (var o in dead) {
			if (!o.destroyed) Print (o.name + " destroyed");
			Kill (o);
		}
		foreach (var r in routines.ToArray ())
			if (!r.done && Alive (r.owner) && r.body.Current is WaitForEndOfFrame) r.Step ();
		routines.RemoveAll (r => r.done || r.owner == null);
		if (pending < 0) return;
		int level = pending;
		pending = -1;
		foreach (var o in objects.ToArray ()) if (o.transform.parent == null && !o.kept) Kill (o);
		Application.loadedLevel = level;
		int first = objects.Count;
		loading = true;
		build (level);
		loading = false;
		foreach (var o in objects.Skip (first).ToArray ())
			if (o.transform.parent == null && o.activeInHierarchy) Activate (o, true);
		if (async != null) async.isDone = true;
		Print ("Level " + level + " loaded");
	}

	static bool Alive (Behaviour b) {
		return b != null && b.enabled && b.gameObject.activeInHierarchy;
	}

	/// <summary>Awake (once) and OnEnable, or OnDisable, through an object that changed its active state.</summary>
	internal static void Activate (GameObject go, bool on) {
		foreach (var b in go.components.OfType<MonoBehaviour> ().ToArray ()) {
			if (on && !b.awake) {
				b.awake = true;
				Call (b, "Awake");
			}
			if (b.awake && b.enabled) Call (b, on ? "OnEnable" : "OnDisable");
		}
		foreach (var c in go.transform.children.ToArray ())
			if (c.gameObject.activeSelf) Activate (c.gameObject, on);
	}

	static void Kill (GameObject go) {
		if (go.destroyed) return;
		if (go.activeInHierarchy) Activate (go, false);
		go.transform.parent?.children.Remove (go.transform);
		Bury (go);
	}

	static void Bury (GameObject go) {
		go.destroyed = true;
		foreach (var c in go.components) c.destroyed = true;
		objects.Remove (go);
		foreach (var c in go.transform.children) Bury (c.gameObject);
	}

	/// <summary>Copies an object with its components' fields and its children.</summary>
	internal static GameObject Copy (GameObject original, Transform parent, string name) {
		var copy = new GameObject (name) { tag = original.tag };
		copy.self = original.self;
		copy.transform.parent = parent;
		copy.transform.localPosition = original.transform.localPosition;
		copy.transform.rotation = original.transform.rotation;
		foreach (var c in original.components.Where (c => !(c is Transform))) copy.components.Add (c.CopyTo (copy));
		foreach (var c in original.transform.children) Copy (c.gameObject, copy.transform, c.gameObject.name);
		return copy;
	}

	/// <summary>Calls a method of a component by name, public or not; null when it has none.</summary>
	internal static object Call (Component c, string name, params object[] args) {
		var key = (c.GetType (), name, args.Length);
		if (!methods.TryGetValue (key, out var m))
			methods[key] = m = c.GetType ().GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				.FirstOrDefault (x => x.Name == name && x.GetParameters ().Length == args.Length);
		return m?.Invoke (c, args);
	}
}

class Invocation {
	public MonoBehaviour owner; public string method; public float time, rate; public bool done;
}

class Routine {
	public MonoBehaviour owner; public IEnumerator body; public float wait; public bool done;

	public void Step () {
		if (!body.MoveNext ()) done = true;
		else wait = body.Current is WaitForSeconds w ? w.seconds : 0;
	}
}

public class Object {
	public string name;
	internal bool destroyed;

	public static bool operator == (Object a, Object b) {
		return Dead (a) ? Dead (b) : !Dead (b) && ReferenceEquals (a, b);
	}
	public static bool operator != (Object a, Object b) { return !(a == b); }
	public override bool Equals (object o) { return o is Object u && this == u; }
	public override int GetHashCode () { return base.GetHashCode (); }
	static bool Dead (Object o) { return o is null || o.destroyed; }

	/// <summary>Destroys the object at the end of the frame.</summary>
	public static void Destroy (Object o) { Engine.doomed.Add ((GameObject)o); }
	public static void DontDestroyOnLoad (Object o) { ((GameObject)o).kept = true; }

	/// <summary>Copies the object into the scene and wakes the copy at once.</summary>
	public static GameObject Instantiate (GameObject original) {
		var copy = Engine.Copy (original, null, original.name + "(Clone)");
		if (copy.activeInHierarchy) Engine.Activate (copy, true);
		return copy;
	}

	public static T FindObjectOfType<T> () where T : Object {
		return Engine.objects.Where (o => o.activeInHierarchy).Select (o => o.GetComponent<T> ()).FirstOrDefault (c => c != null);
	}
}

public sealed class GameObject : Object {
	public string tag = "Untagged";
	internal List<Component> components = new List<Component> ();
	internal bool self = true, kept, prefab;
	public Transform transform { get; }

	public GameObject (string name) {
		this.name = name;
		transform = AddComponent<Transform> ();
		Engine.objects.Add (this);
	}

	public GameObject gameObject { get { return this; } }
	public bool activeSelf { get { return self; } }
	public bool activeInHierarchy {
		get { return self && !destroyed && !prefab && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
	}

	/// <summary>Keeps the object out of the scene, as a prefab.</summary>
	public void MakePrefab () { prefab = true; }

	public void SetActive (bool value) {
		if (self == value) return;
		bool was = activeInHierarchy;
		self = value;
		Engine.Print (name + (value ? " shown" : " hidden"));
		if (!Engine.loading && activeInHierarchy != was) Engine.Activate (this, value);
	}

	public T GetComponent<T> () { return components.OfType<T> ().FirstOrDefault (); }
	public T[] GetComponents<T> () { return components.OfType<T> ().ToArray (); }

	public T AddComponent<T> () where T : Component, new() {
		var c = new T { gameObject = this };
		components.Add (c);
		return c;
	}

	/// <summary>Calls the method on every component of the object that has it.</summary>
	public void SendMessage (string method, object value) {
		foreach (var c in components.ToArray ()) Engine.Call (c, method, value == null ? new object[0] : new[] { value });
	}

	public static GameObject Find (string name) {
		return Engine.objects.FirstOrDefault (o => o.name == name && o.activeInHierarchy);
	}

	public static GameObject FindGameObjectWithTag (string tag) {
		return Engine.objects.FirstOrDefault (o => o.tag == tag && o.activeInHierarchy);
	}
}

public class Component : Object {
	public GameObject gameObject { get; internal set; }
	public Transform transform { get { return gameObject.transform; } }
	public string tag { get { return gameObject.tag; } }
	public T GetComponent<T> () { return gameObject.GetComponent<T> (); }

	internal Component CopyTo (GameObject go) {
		var c = (Component)MemberwiseClone ();
		c.gameObject = go;
		return c;
	}
}

public class Behaviour : Component {
	bool on = true;
	internal bool awake, started;

	public bool enabled {
		get { return on; }
		set {
			if (on == value) return;
			on = value;
			if (awake && gameObject.activeInHierarchy) Engine.Call (this, value ? "OnEnable" : "OnDisable");
		}
	}
}

public class MonoBehaviour : Behaviour {
	public void Invoke (string method, float time) {
		Engine.invokes.Add (new Invocation { owner = this, method = method, time = time });
	}

	public void InvokeRepeating (string method, float time, float rate) {
		Engine.invokes.Add (new Invocation { owner = this, method = method, time = time, rate = rate });
	}

	public void CancelInvoke (string method) {
		foreach (var v in Engine.invokes) if (v.owner == this && v.method == method) v.done = true;
	}

	/// <summary>Runs the routine up to its first yield, then on in later frames.</summary>
	public void StartCoroutine (IEnumerator routine) {
		var r = new Routine { owner = this, body = routine };
		Engine.routines.Add (r);
		r.Step ();
	}

	public void StartCoroutine (string method) { StartCoroutine ((IEnumerator)Engine.Call (this, method)); }
}

public class Transform : Component {
	Transform holder;
	internal List<Transform> children = new List<Transform> ();
	public Vector3 localPosition;
	public Quaternion rotation = Quaternion.identity;

	/// <summary>Setting it keeps the world position, as Unity does.</summary>
	public Transform parent {
		get { return holder; }
		set {
			var p = position;
			holder?.children.Remove (this);
			holder = value;
			value?.children.Add (this);
			position = p;
		}
	}

	public Vector3 position {
		get { return holder == null ? localPosition : holder.position + localPosition; }
		set { localPosition = holder == null ? value : value - holder.position; }
	}

	public int childCount { get { return children.Count; } }
	public Transform GetChild (int index) { return children[index]; }
	public Transform FindChild (string name) { return children.FirstOrDefault (c => c.gameObject.name == name); }
	public void LookAt (Transform target) { rotation = Quaternion.LookRotation (target.position - position); }
	public void Rotate (Vector3 eulers) { rotation = rotation * Quaternion.Euler (eulers); }
}

public class Camera : Behaviour {
	/// <summary>The camera on the active object tagged MainCamera.</summary>
	public static Camera main { get { return GameObject.FindGameObjectWithTag ("MainCamera")?.GetComponent<Camera> (); } }
}

public class Collider : Component {
	public bool enabled = true;
}

public class MeshCollider : Collider { }

public class Animation : Behaviour {
	public void Play (string clip) { Engine.Print (gameObject.name + " plays " + clip); }
}

public class AudioClip : Object { }

public class Sprite : Object { }

public class AudioSource : Behaviour {
	public float volume = 1;
	bool paused;

	/// <summary>A paused source plays nothing.</summary>
	public void PlayOneShot (AudioClip clip) {
		if (!paused) Engine.Print (gameObject.name + " plays " + clip.name + " at volume " + volume);
	}

	public void Pause () {
		if (!paused) Engine.Print (gameObject.name + " paused");
		paused = true;
	}

	public void UnPause () {
		if (paused) Engine.Print (gameObject.name + " resumed");
		paused = false;
	}
}

public class WaitForSeconds {
	internal float seconds;
	public WaitForSeconds (float seconds) { this.seconds = seconds; }
}

public class WaitForEndOfFrame { }

public class AsyncOperation {
	public bool isDone;
}

public static class Time {
	public static float deltaTime;
	public static float timeScale = 1;
}

/// <summary>The touch screen and the tilt sensor: the host sets their values.</summary>
public static class Input {
	public static Dictionary<string, float> axes = new Dictionary<string, float> ();
	public static Vector3 acceleration;
	public static float GetAxis (string name) { return axes.TryGetValue (name, out var v) ? v : 0; }
}

public static class Application {
	public static int loadedLevel { get; internal set; }

	/// <summary>Loads the level at the end of the frame.</summary>
	public static void LoadLevel (int index) {
		Engine.Print ("LoadLevel " + index);
		Engine.pending = index;
	}

	public static AsyncOperation LoadLevelAsync (int index) {
		LoadLevel (index);
		return Engine.async = new AsyncOperation ();
	}

	public static void OpenURL (string url) { Engine.Print ("OpenURL " + url); }
	public static void Quit () { Engine.Print ("Application.Quit"); }
}

/// <summary>Saved data, kept in memory.</summary>
public static class PlayerPrefs {
	static Dictionary<string, object> prefs = new Dictionary<string, object> ();
	public static int GetInt (string key) { return prefs.TryGetValue (key, out var v) && v is int i ? i : 0; }
	public static float GetFloat (string key, float unset = 0) { return prefs.TryGetValue (key, out var v) && v is float f ? f : unset; }
	public static void SetInt (string key, int value) { prefs[key] = value; }
	public static void SetFloat (string key, float value) { prefs[key] = value; }
	public static void DeleteAll () { prefs.Clear (); }
}

public static class Debug {
	public static void Log (object message) { Engine.Print ("" + message); }
}

public static class Mathf {
	public static float Lerp (float a, float b, float t) { return a + (b - a) * Math.Clamp (t, 0, 1); }
	public static float Max (float a, float b) { return Math.Max (a, b); }
}

public struct Vector3 {
	public float x, y, z;
	public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

	public static Vector3 zero { get { return new Vector3 (0, 0, 0); } }
	public static Vector3 right { get { return new Vector3 (1, 0, 0); } }
	public float magnitude { get { return MathF.Sqrt (x * x + y * y + z * z); } }

	public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
	public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
	public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }

	public static float Distance (Vector3 a, Vector3 b) { return (a - b).magnitude; }

	public static Vector3 MoveTowards (Vector3 current, Vector3 target, float max_step) {
		var gap = target - current;
		float length = gap.magnitude;
		return length <= max_step ? target : current + gap * (max_step / length);
	}

	public override string ToString () { return $"({x:F2}, {y:F2}, {z:F2})"; }
}

public struct Quaternion {
	public float x, y, z, w;
	Quaternion (N.Quaternion q) { x = q.X; y = q.Y; z = q.Z; w = q.W; }
	N.Quaternion Numeric { get { return new N.Quaternion (x, y, z, w); } }

	public static Quaternion identity { get { return new Quaternion (N.Quaternion.Identity); } }
	public static Quaternion operator * (Quaternion a, Quaternion b) { return new Quaternion (a.Numeric * b.Numeric); }
	public static Quaternion Lerp (Quaternion a, Quaternion b, float t) { return new Quaternion (N.Quaternion.Lerp (a.Numeric, b.Numeric, Math.Clamp (t, 0, 1))); }

	/// <summary>Rotation about z, then x, then y, in degrees.</summary>
	public static Quaternion Euler (Vector3 e) {
		const float rad = MathF.PI / 180;
		return new Quaternion (N.Quaternion.CreateFromYawPitchRoll (e.y * rad, e.x * rad, e.z * rad));
	}

	/// <summary>The rotation that turns forward (z) to the direction, with y up.</summary>
	public static Quaternion LookRotation (Vector3 direction) {
		var f = N.Vector3.Normalize (new N.Vector3 (direction.x, direction.y, direction.z));
		var r = N.Vector3.Normalize (N.Vector3.Cross (N.Vector3.UnitY, f));
		var u = N.Vector3.Cross (f, r);
		return new Quaternion (N.Quaternion.CreateFromRotationMatrix (new N.Matrix4x4 (r.X, r.Y, r.Z, 0, u.X, u.Y, u.Z, 0, f.X, f.Y, f.Z, 0, 0, 0, 0, 1)));
	}

	public override string ToString () { return $"({x:F2}, {y:F2}, {z:F2}, {w:F2})"; }
}
}
