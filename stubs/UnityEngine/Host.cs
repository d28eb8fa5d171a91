// Host side of the engine stand-in (not Unity API): whoever plays Unity (a test, the example)
// runs frames with Frame(dt), resets everything with Reset(), and sets input, platform, paths,
// prefab assets and Resources entries here. Everything else in stubs/UnityEngine reads it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		// What the host sets.
		public static RuntimePlatform platform = RuntimePlatform.WindowsEditor;
		public static string dataPath = "";
		public static string persistentDataPath = "";
		public static int screenWidth = 960, screenHeight = 640;
		/// <summary>Mouse state for the coming frame; MouseDown is cleared after each frame.</summary>
		public static bool mouseDown, mouseHeld;
		public static Vector3 mousePosition;
		public static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		internal static readonly HashSet<KeyCode> keysLastFrame = new HashSet<KeyCode>();
		public static readonly Dictionary<string, Object> resources = new Dictionary<string, Object>();

		// What the host reads.
		public static int exceptionCount;
		public static bool quitRequested;
		public static readonly List<string> log = new List<string>();

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static float time, realtime, deltaTime, timeScale = 1f;
		internal static int frameCount;
		internal static string pendingLevel;
		internal static AsyncOperation pendingOperation;
		internal static string loadedLevelName = "";
		internal static System.Random random = new System.Random(0);

		private class Invocation { public MonoBehaviour target; public string method; public float at, rate; }
		private static readonly List<Invocation> invokes = new List<Invocation>();
		private static readonly List<Coroutine> coroutines = new List<Coroutine>();
		private static readonly List<KeyValuePair<Object, float>> destroyQueue = new List<KeyValuePair<Object, float>>();
		private static readonly Dictionary<string, MethodInfo> methodCache = new Dictionary<string, MethodInfo>();

		/// <summary>Forgets every object, timer, key and setting, as a fresh start of the player.</summary>
		public static void Reset()
		{
			foreach (GameObject go in objects) { go.destroyed = true; foreach (Component c in go.components) c.destroyed = true; }
			objects.Clear(); invokes.Clear(); coroutines.Clear(); destroyQueue.Clear(); resources.Clear();
			keys.Clear(); keysLastFrame.Clear(); log.Clear(); PlayerPrefs.DeleteAll(); AndroidJavaObject.calls.Clear();
			time = realtime = deltaTime = 0f; timeScale = 1f; frameCount = 0;
			pendingLevel = null; pendingOperation = null; loadedLevelName = "";
			mouseDown = mouseHeld = false; mousePosition = Vector3.zero;
			exceptionCount = 0; quitRequested = false;
			platform = RuntimePlatform.WindowsEditor; dataPath = persistentDataPath = "";
			Seed(0);
		}

		public static void Seed(int seed) { random = new System.Random(seed); }

		/// <summary>A prefab root: kept out of the scene, never awoken, survives level loads.</summary>
		public static GameObject Prefab(string name)
		{
			GameObject go = new GameObject(name);
			go.isAsset = true;
			return go;
		}

		/// <summary>Runs one frame of dt seconds (real time); timeScale scales the game's time.</summary>
		public static void Frame(float dt = 1f / 30f)
		{
			frameCount++;
			realtime += dt;
			deltaTime = Math.Min(dt, Time.maximumDeltaTime) * timeScale;
			time += deltaTime;

			foreach (Behaviour b in Live())
				if (b.awoken && !b.started && b.isActiveAndEnabled)
				{
					b.started = true;
					object r = CallMessage(b, "Start");
					if (r is IEnumerator e && b is MonoBehaviour mb) StartCoroutine(mb, e);
				}
			// Physics advances once per frame by the scaled frame time, and no FixedUpdate message
			// is ever sent; Unity steps physics on its fixed timestep, which can mean several
			// steps or none in one frame, and calls FixedUpdate before each step.
			foreach (Rigidbody body in SceneObjects().SelectMany(go => go.GetComponents<Rigidbody>()).ToList()) body.Step(deltaTime);
			foreach (Behaviour b in Live())
				if (b.started && b.isActiveAndEnabled) CallMessage(b, "Update");
			RunInvokes();
			RunCoroutines(false);
			foreach (Behaviour b in Live())
				if (b.started && b.isActiveAndEnabled) CallMessage(b, "LateUpdate");
			RunCoroutines(true);
			EndOfFrame();
			mouseDown = false;
			keysLastFrame.Clear(); keysLastFrame.UnionWith(keys);
		}

		/// <summary>Runs frames until the given seconds of real time have passed.</summary>
		public static void Run(float seconds, float dt = 1f / 30f)
		{
			for (float t = 0; t < seconds - 1e-4f; t += dt) Frame(dt);
		}

		private static List<Behaviour> Live()
		{
			return SceneObjects().SelectMany(go => go.components).OfType<Behaviour>().Where(b => !b.destroyed).ToList();
		}

		internal static IEnumerable<GameObject> SceneObjects()
		{
			return objects.Where(go => !go.destroyed && !IsAsset(go)).ToList();
		}

		internal static bool IsAsset(GameObject go) { return go.transform.root.gameObject.isAsset; }

		internal static void Register(GameObject go) { objects.Add(go); }

		internal static void Added(Component c)
		{
			if (c is Behaviour b && !IsAsset(c.gameObject) && c.gameObject.activeInHierarchy) Awaken(b);
		}

		private static void Awaken(Behaviour b)
		{
			b.awoken = true;
			CallMessage(b, "Awake");
			if (b.enabled && !b.destroyed) CallMessage(b, "OnEnable");
		}

		internal static void Activated(GameObject go)
		{
			if (IsAsset(go) || !go.activeInHierarchy) return;
			foreach (GameObject g in go.transform.SelfAndDescendants().Where(x => x.activeInHierarchy).ToList())
				foreach (Behaviour b in g.components.OfType<Behaviour>().ToList())
					if (!b.awoken) Awaken(b);
					else if (b.enabled) CallMessage(b, "OnEnable");
		}

		internal static void Deactivated(GameObject go)
		{
			foreach (GameObject g in go.transform.SelfAndDescendants().ToList())
				foreach (Behaviour b in g.components.OfType<Behaviour>().ToList())
				{
					if (b is MonoBehaviour mb) StopCoroutines(mb);
					if (b.awoken && b.enabled && g.activeSelf) CallMessage(b, "OnDisable");
				}
		}

		// ---- calls into scripts: an exception is logged and the frame goes on, as in Unity ----

		internal static MethodInfo FindMethod(Type type, string name)
		{
			string key = type.FullName + "." + name;
			if (methodCache.TryGetValue(key, out MethodInfo cached)) return cached;
			MethodInfo found = null;
			for (Type t = type; t != null && found == null; t = t.BaseType)
				found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
			methodCache[key] = found;
			return found;
		}

		internal static object CallMessage(Component c, string name)
		{
			MethodInfo m = FindMethod(c.GetType(), name);
			if (m == null || m.GetParameters().Length != 0) return null;
			return Call(c, m, null);
		}

		internal static object Call(object target, MethodInfo m, object[] args)
		{
			try { return m.Invoke(target, args); }
			catch (TargetInvocationException e) { LogException(e.InnerException); }
			return null;
		}

		internal static void LogException(Exception e)
		{
			exceptionCount++;
			Debug.LogError(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
		}

		// ---- Invoke ----

		internal static void AddInvoke(MonoBehaviour target, string method, float delay, float rate)
		{
			invokes.Add(new Invocation { target = target, method = method, at = time + delay, rate = rate });
		}

		internal static void CancelInvoke(MonoBehaviour target, string method)
		{
			invokes.RemoveAll(i => i.target == (object)target && (method == null || i.method == method));
		}

		private static void RunInvokes()
		{
			foreach (Invocation i in invokes.OrderBy(x => x.at).ToList())
			{
				if (!invokes.Contains(i) || i.at > time + 1e-5f) continue;
				if (i.target.destroyed) { invokes.Remove(i); continue; }
				if (i.rate > 0) i.at += i.rate; else invokes.Remove(i);
				MethodInfo m = FindMethod(i.target.GetType(), i.method);
				if (m == null) Debug.LogError("Trying to Invoke method: " + i.target.GetType().Name + "." + i.method + " couldn't be called.");
				else Call(i.target, m, null);
			}
		}

		// ---- coroutines ----

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine co = new Coroutine { routine = routine, owner = owner };
			if (!owner.gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
				co.done = true;
				return co;
			}
			coroutines.Add(co);
			Advance(co);
			return co;
		}

		internal static void StopCoroutines(MonoBehaviour owner)
		{
			foreach (Coroutine co in coroutines.Where(c => c.owner == (object)owner).ToList()) { co.done = true; coroutines.Remove(co); }
		}

		private static void Advance(Coroutine co)
		{
			bool more;
			try { more = co.routine.MoveNext(); }
			catch (Exception e) { LogException(e); more = false; }
			if (!more) { co.done = true; coroutines.Remove(co); return; }
			co.waitingFor = co.routine.Current;
			co.startFrame = frameCount;
			if (co.waitingFor is WaitForSeconds w) co.resumeAt = time + w.seconds;
		}

		private static void RunCoroutines(bool endOfFrame)
		{
			foreach (Coroutine co in coroutines.ToList())
			{
				if (co.done || !coroutines.Contains(co)) continue;
				if (co.owner.destroyed) { coroutines.Remove(co); continue; }
				object w = co.waitingFor;
				bool ready;
				if (w is WaitForEndOfFrame) ready = endOfFrame;
				else if (endOfFrame) ready = false;
				else if (w is WaitForSeconds) ready = time >= co.resumeAt - 1e-5f;
				else if (w is AsyncOperation op) ready = op.isDone;
				else if (w is WWW www) ready = www.isDone;
				else if (w is Coroutine inner) ready = inner.done;
				else ready = co.startFrame < frameCount;
				if (ready) Advance(co);
			}
		}

		// ---- Instantiate ----

		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject source = original as GameObject ?? (original as Component)?.gameObject;
			// Anything that is neither a GameObject nor a Component comes back as the very same
			// object, unlike Unity, whose Instantiate returns a new copy of any Object it is
			// given.
			if (source == null) return original;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = CopyTree(source, map);
			copy.name = source.name + "(Clone)";
			copy.transform.localPosition = position ?? source.transform.position;
			copy.transform.localRotation = rotation ?? source.transform.rotation;
			foreach (KeyValuePair<Object, Object> pair in map)
				if (pair.Key is Component c && !(c is Transform)) CopyFields(c, (Component)pair.Value, map);
			Activated(copy);
			return map[original];
		}

		private static GameObject CopyTree(GameObject source, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(source.name) { tag = source.tag };
			copy.activeSelfFlag = source.activeSelfFlag;
			map[source] = copy;
			map[source.transform] = copy.transform;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			copy.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components)
				if (!(c is Transform) && !c.destroyed)
				{
					Component n = (Component)Activator.CreateInstance(c.GetType());
					copy.Attach(n);
					map[c] = n;
				}
			foreach (Transform child in source.transform.children)
				if (!child.gameObject.destroyed)
				{
					GameObject cc = CopyTree(child.gameObject, map);
					cc.transform.parent = copy.transform;
					cc.transform.localPosition = child.localPosition;
				}
			return copy;
		}

		/// <summary>Copies what Unity serializes: public and [SerializeField] fields, and enabled.</summary>
		private static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			if (from is Behaviour fb) ((Behaviour)to).enabledFlag = fb.enabledFlag;
			for (Type t = from.GetType(); t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if ((f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && !f.IsDefined(typeof(NonSerializedAttribute), false))
						f.SetValue(to, Remap(f.GetValue(from), map));
		}

		private static object Remap(object value, Dictionary<Object, Object> map)
		{
			if (value is Object o) return map.TryGetValue(o, out Object m) ? m : o;
			if (value is Array a)
			{
				Array copy = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) copy.SetValue(Remap(a.GetValue(i), map), i);
				return copy;
			}
			if (value is IList list && value.GetType().IsGenericType)
			{
				IList copy = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in list) copy.Add(Remap(item, map));
				return copy;
			}
			// Any other value is shared by reference between original and clone, including
			// instances of [Serializable] classes and the elements they hold, and collections such
			// as a public Dictionary; Unity copies serializable class fields by value, so its
			// clone gets its own instances, and it does not serialize a Dictionary at all.
			return value;
		}

		// ---- Destroy and level loads, at the end of the frame ----

		internal static void Destroy(Object obj, float delay)
		{
			if (obj == null) return;
			destroyQueue.Add(new KeyValuePair<Object, float>(obj, time + delay));
		}

		internal static void LoadLevel(string name, AsyncOperation op)
		{
			pendingLevel = name;
			pendingOperation = op;
		}

		private static void EndOfFrame()
		{
			foreach (KeyValuePair<Object, float> d in destroyQueue.ToList())
				if (d.Value <= time + 1e-5f)
				{
					destroyQueue.Remove(d);
					DestroyNow(d.Key);
				}
			if (pendingLevel != null)
			{
				string level = pendingLevel;
				pendingLevel = null;
				foreach (GameObject go in SceneObjects().Where(g => g.transform.parent == null && !g.keptOnLoad).ToList())
					DestroyNow(go);
				loadedLevelName = level;
				Debug.Log("Loaded level " + level);
				if (pendingOperation != null) pendingOperation.isDone = true;
				pendingOperation = null;
			}
		}

		private static void DestroyNow(Object obj)
		{
			if (obj.destroyed) return;
			if (obj is GameObject go)
			{
				foreach (GameObject g in go.transform.SelfAndDescendants().ToList())
				{
					foreach (Component c in g.components.ToList()) DestroyNow(c);
					g.destroyed = true;
					objects.Remove(g);
				}
				if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
				return;
			}
			if (obj is Component comp)
			{
				if (comp is Behaviour b && b.awoken)
				{
					if (b.enabled && comp.gameObject.activeInHierarchy) CallMessage(b, "OnDisable");
					CallMessage(b, "OnDestroy");
				}
				if (comp is MonoBehaviour mb) { StopCoroutines(mb); CancelInvoke(mb, null); }
				comp.destroyed = true;
				if (!(comp is Transform)) comp.gameObject.components.Remove(comp);
				return;
			}
			obj.destroyed = true;
		}
	}
}
