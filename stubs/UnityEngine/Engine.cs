// Stand-in for the Unity engine: the player loop, scenes, lifecycle messages, coroutines, Instantiate and Destroy,
// with the host API (Engine) that the console player drives.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
		internal static List<Object> all = new List<Object>();
		internal static List<Coroutine> routines = new List<Coroutine>();
		static List<(Object obj, double at)> destroys = new List<(Object, double)>();
		static string pendingLoad;
		static AsyncOperation pendingOp;
		internal static bool building;
		internal static HashSet<KeyCode> keys = new HashSet<KeyCode>(), nextKeys = new HashSet<KeyCode>();
		internal static string guiClick, nextGuiClick;
		static string dataPath;

		public static float FrameTime = 0.05f;
		public static List<string> GuiLines = new List<string>();
		public static List<string> Log = new List<string>();
		public static bool Quit;
		public static string CurrentScene { get; private set; } = "";
		public static int CurrentSceneIndex { get; private set; } = -1;
		public static bool Loading => pendingLoad != null;
		public static int Loads { get; private set; }
		public static string DataPath
		{
			get
			{
				string env = Environment.GetEnvironmentVariable("GAME_DATA");
				return dataPath ?? (string.IsNullOrEmpty(env) ? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "unity-player") : env);
			}
			set { dataPath = value; }
		}

		public static void AddScene(string name, Action build)
		{
			int i = scenes.FindIndex(s => s.name == name);
			if (i >= 0) scenes[i] = (name, build); else scenes.Add((name, build));
		}

		public static void Reset()
		{
			foreach (Object o in all) o.destroyed = true;
			all = new List<Object>(); routines = new List<Coroutine>(); destroys.Clear();
			pendingLoad = null; pendingOp = null; building = false;
			Time.now = 0; Time.timeScale = 1; Time.frameCount = 0; Time.deltaTime = 0;
			Log.Clear(); GuiLines.Clear(); keys.Clear(); nextKeys.Clear(); guiClick = nextGuiClick = null;
			Quit = false; CurrentScene = ""; CurrentSceneIndex = -1;
			PlayerPrefs.prefs = null; Random.seed = 0; AudioListener.volume = 1;
			GUI.color = Color.white; GUI.skin = null; Screen.lockCursor = false;
		}

		public static List<string> TakeLog() { var l = Log; Log = new List<string>(); return l; }

		public static List<GameObject> Roots() =>
			all.OfType<GameObject>().Where(g => !g.destroyed && g.tr.parent == null).ToList();

		// A prefab is kept out of `all`: never found, updated or destroyed by a load, only copied by Instantiate.
		public static GameObject MakePrefab(GameObject go)
		{
			go.transform.parent = null;
			go.prefab = true;
			var tree = new HashSet<Object>(ReferenceEqualityComparer.Instance);
			foreach (Transform t in go.GetComponentsInChildren<Transform>(true)) { tree.Add(t.gameObject); tree.UnionWith(t.gameObject.comps); }
			all.RemoveAll(tree.Contains);
			return go;
		}

		static int SceneIndex(string nameOrIndex) => int.TryParse(nameOrIndex, out int i) ? i : scenes.FindIndex(s => s.name == nameOrIndex);

		public static void LoadScene(string nameOrIndex)
		{
			int idx = SceneIndex(nameOrIndex);
			if (idx < 0 || idx >= scenes.Count) throw new ArgumentException("no scene " + nameOrIndex);
			pendingLoad = null; Loads++;
			foreach (GameObject g in Roots()) if (!g.ddol) DestroyNow(g);
			destroys.RemoveAll(d => d.obj.destroyed);
			CurrentScene = scenes[idx].name; CurrentSceneIndex = idx; GuiLines.Clear();
			building = true;
			try { scenes[idx].build(); } finally { building = false; }
			foreach (GameObject g in Roots()) if (g.activeInHierarchy) Activate(g, true);
			if (pendingOp != null) { pendingOp.progress = 1; pendingOp.isDone = true; pendingOp = null; }
		}

		internal static void RequestLoad(string nameOrIndex, AsyncOperation op)
		{
			int idx = SceneIndex(nameOrIndex);
			if (idx < 0 || idx >= scenes.Count) { Debug.LogError("Level '" + nameOrIndex + "' couldn't be loaded"); if (op != null) op.isDone = true; return; }
			pendingLoad = idx.ToString(); pendingOp = op;
		}

		public static void Frame()
		{
			keys = nextKeys; nextKeys = new HashSet<KeyCode>();
			guiClick = nextGuiClick; nextGuiClick = null;
			Time.frameCount++;
			Time.deltaTime = FrameTime * Time.timeScale;
			Time.now += Time.deltaTime;
			all.RemoveAll(o => o.destroyed);
			routines.RemoveAll(c => c.done);
			RunStarts();
			// FixedUpdate runs once per frame with that frame's deltaTime, and not at all while
			// deltaTime is zero; Unity instead runs it on a fixed timestep, so it may run several
			// times or not at all in one frame.
			if (Time.deltaTime > 0)
			{
				CallAll("FixedUpdate");
				Physics.Step(Time.deltaTime);
				RunStarts();
			}
			CallAll("Update");
			foreach (Coroutine c in routines.ToArray())
			{
				if (c.done || c.frame == Time.frameCount) continue;
				if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy) c.done = true;
				else if (Ready(c)) Step(c);
			}
			foreach (Object o in all.ToArray()) if (o is Animation a && Live(a) && a.enabled) a.Step(Time.deltaTime);
			CallAll("LateUpdate");
			Camera cam = Camera.main;
			// OnRenderImage reaches only scripts on Camera.main and is given two new blank
			// textures each frame; Unity calls it on the scripts of each camera that renders,
			// passing the rendered image.
			if (cam != null)
				foreach (Component c in cam.gameObject.comps.ToArray())
					if (c is MonoBehaviour m && m.enabled && m.awoken)
						Call(m, "OnRenderImage", new RenderTexture(Screen.width, Screen.height, 24), new RenderTexture(Screen.width, Screen.height, 24));
			GuiLines.Clear();
			CallAll("OnGUI");
			GUI.color = Color.white;
			var due = destroys.FindAll(d => d.at <= Time.now + 1e-4);
			destroys.RemoveAll(d => d.at <= Time.now + 1e-4);
			foreach (var d in due) DestroyNow(d.obj);
			if (pendingOp != null && !pendingOp.isDone && pendingOp.progress < 0.75f) pendingOp.progress += 0.25f;
			else if (pendingLoad != null) LoadScene(pendingLoad);
		}

		public static void Run(float seconds)
		{
			int n = Math.Max(1, (int)Math.Ceiling(seconds / FrameTime - 1e-4));
			for (int i = 0; i < n; i++) Frame();
		}

		public static void Click(GameObject go) => go.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
		public static void Press(GameObject go, bool down) => go.SendMessage("OnPress", down, SendMessageOptions.DontRequireReceiver);
		public static void KeyDown(KeyCode key) => nextKeys.Add(key);
		public static void GuiClick(string text) => nextGuiClick = text;

		// ---- lifecycle ----
		internal static bool Live(Object o) =>
			!o.destroyed && (o is GameObject g ? g.activeInHierarchy && !g.IsPrefab : Live(((Component)o).go));

		static void RunStarts()
		{
			for (bool any = true; any;)
			{
				any = false;
				foreach (Object o in all.ToArray())
					if (o is MonoBehaviour m && m.awoken && !m.started && m.enabled && Live(m))
					{
						m.started = any = true;
						if (Call(m, "Start") is IEnumerator e) StartCoroutine(m, e);
					}
			}
		}

		static void CallAll(string method)
		{
			foreach (Object o in all.ToArray())
				if (o is MonoBehaviour m && m.started && m.enabled && Live(m)) Call(m, method);
		}

		internal static Component AddComponent(GameObject go, Type t)
		{
			Component c = (Component)Activator.CreateInstance(t, true);
			c.go = go;
			go.comps.Add(c);
			if (!go.IsPrefab) all.Add(c);
			// While a scene is being built, the new component's Awake and OnEnable wait until
			// LoadScene activates the roots after the build; Unity's AddComponent runs Awake at
			// once.
			if (!building && !go.IsPrefab && go.activeInHierarchy) Awaken(c);
			return c;
		}

		static void Awaken(Component c)
		{
			if (c.destroyed) return;
			if (!c.awoken)
			{
				c.awoken = true;
				if (c is MonoBehaviour) Call(c, "Awake"); else c.EngineAwake();
			}
			if (c is MonoBehaviour m && m.enabled && !m.destroyed && m.go.activeInHierarchy) Call(m, "OnEnable");
		}

		// Awake/OnEnable for an object that became active, then its active children (fresh: only what never woke).
		static void Activate(GameObject g, bool fresh = false)
		{
			foreach (Component c in g.comps.ToArray()) if (g.activeInHierarchy && !(fresh && c.awoken)) Awaken(c);
			foreach (Transform t in g.tr.children.ToArray()) if (t.gameObject.active) Activate(t.gameObject, fresh);
		}

		static void Deactivate(GameObject g)
		{
			foreach (Component c in g.comps.ToArray())
				if (c is MonoBehaviour m && m.awoken)
				{
					if (m.enabled) Call(m, "OnDisable");
					routines.ForEach(r => { if (r.owner == m) r.done = true; });
				}
			foreach (Transform t in g.tr.children.ToArray()) if (t.gameObject.active) Deactivate(t.gameObject);
		}

		internal static void SetActive(GameObject g, bool value)
		{
			if (g.active == value) return;
			bool was = g.activeInHierarchy;
			g.active = value;
			if (building || g.IsPrefab || g.destroyed) return;
			if (!was && g.activeInHierarchy) Activate(g);
			else if (was && !g.activeInHierarchy) Deactivate(g);
		}

		internal static void EnabledChanged(Behaviour b)
		{
			if (building || !b.awoken || b.destroyed || !b.go.activeInHierarchy || !(b is MonoBehaviour)) return;
			Call(b, b.enabled ? "OnEnable" : "OnDisable");
		}

		internal static void Destroy(Object obj, float t)
		{
			if (obj == null) return;
			destroys.Add((obj, t <= 0 ? double.MinValue : Time.now + t));
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj == null) return;
			if (obj is GameObject g)
			{
				if (!building && g.activeInHierarchy && !g.IsPrefab) Deactivate(g);
				Kill(g);
				g.tr._parent?.children.Remove(g.tr);
				g.tr._parent = null;
			}
			else if (obj is Transform) DestroyNow(((Transform)obj).gameObject);
			else if (obj is Component c)
			{
				if (c is MonoBehaviour m && m.awoken && m.enabled && Live(m)) Call(m, "OnDisable");
				if (c is MonoBehaviour m2 && m2.awoken) Call(m2, "OnDestroy");
				c.destroyed = true;
				c.go.comps.Remove(c);
			}
			else obj.destroyed = true;
		}

		static void Kill(GameObject g)
		{
			foreach (Component c in g.comps) if (c is MonoBehaviour m && m.awoken) Call(m, "OnDestroy");
			foreach (Component c in g.comps) c.destroyed = true;
			g.destroyed = true;
			foreach (Transform t in g.tr.children.ToArray()) Kill(t.gameObject);
		}

		// ---- messages ----
		static readonly Dictionary<(Type, string), MethodInfo[]> methods = new Dictionary<(Type, string), MethodInfo[]>();

		static MethodInfo Find(Type t, string name, int args)
		{
			if (!methods.TryGetValue((t, name), out MethodInfo[] ms))
			{
				var l = new List<MethodInfo>();
				for (Type x = t; x != null && x != typeof(Object); x = x.BaseType)
					l.AddRange(x.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Where(m => m.Name == name));
				methods[(t, name)] = ms = l.ToArray();
			}
			foreach (MethodInfo m in ms) if (m.GetParameters().Length == args) return m;
			return args == 1 ? Find(t, name, 0) : null;
		}

		// Calls a method by name on one component, with its arguments when it takes them; logs an exception as Unity does.
		internal static object Call(Component c, string name, params object[] args)
		{
			if (args == null) args = new object[] { null };
			MethodInfo m = Find(c.GetType(), name, args.Length);
			if (m == null) return null;
			ParameterInfo[] ps = m.GetParameters();
			if (ps.Length < args.Length) args = new object[0];
			try
			{
				if (ps.Length == 1 && args[0] != null && !ps[0].ParameterType.IsInstanceOfType(args[0]))
					args = new[] { Convert.ChangeType(args[0], ps[0].ParameterType) };
				return m.Invoke(c, args);
			}
			catch (Exception e) { Exception x = e is TargetInvocationException t ? t.InnerException : e; Log.Add("exception: " + x.GetType().Name + ": " + x.Message); Console.Error.WriteLine(x); return null; }
		}

		internal static bool Has(Component c, string name) => Find(c.GetType(), name, 1) != null;

		// SendMessage: every script of an active object that has the method, even a disabled one (as Unity does).
		internal static void Send(GameObject g, string method, object value, SendMessageOptions options)
		{
			bool found = false;
			if (g.activeInHierarchy)
				foreach (Component c in g.comps.ToArray())
					if (c is MonoBehaviour && !c.destroyed && Has(c, method)) { found = true; Call(c, method, value == null ? new object[0] : new[] { value }); }
			if (!found && options == SendMessageOptions.RequireReceiver) Debug.LogError("SendMessage " + method + " has no receiver!");
		}

		// ---- coroutines ----
		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			var c = new Coroutine { owner = owner };
			// Starting a coroutine on an inactive object returns one that is already done, with no
			// message; Unity logs an error in that case.
			if (routine == null || !owner.gameObject.activeInHierarchy) { c.done = true; return c; }
			c.stack.Push(routine);
			routines.Add(c);
			Step(c);
			return c;
		}

		static bool Ready(Coroutine c) => c.wait switch
		{
			WaitForSeconds w => Time.now >= c.until - 1e-4,
			AsyncOperation op => op.isDone,
			Coroutine other => other.done,
			_ => true
		};

		static void Step(Coroutine c)
		{
			c.frame = Time.frameCount;
			while (!c.done)
			{
				IEnumerator top = c.stack.Peek();
				bool moved;
				try { moved = top.MoveNext(); }
				catch (Exception x) { Log.Add("exception: " + x.GetType().Name + ": " + x.Message); Console.Error.WriteLine(x); c.done = true; return; }
				if (!moved) { c.stack.Pop(); if (c.stack.Count == 0) c.done = true; continue; }
				if (top.Current is IEnumerator e) { c.stack.Push(e); continue; }
				c.wait = top.Current;
				if (c.wait is WaitForSeconds w) c.until = Time.now + w.seconds;
				return;
			}
		}

		// ---- Instantiate ----
		internal static Object Clone(Object original, bool place, Vector3 pos, Quaternion rot)
		{
			if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
			if (!(original is GameObject) && !(original is Component))
			{
				var copy = (Object)Activator.CreateInstance(original.GetType(), true);
				CopyFields(original, copy, new Dictionary<object, object>(ReferenceEqualityComparer.Instance));
				copy.name = original.name + "(Clone)";
				return copy;
			}
			GameObject src = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			GameObject root = CopyTree(src, null, map);
			root.name = src.name + "(Clone)";
			root.tr.localPosition = place ? pos : src.tr.position;
			root.tr.localRotation = place ? rot : src.tr.rotation;
			root.tr.localScale = src.tr.localScale;
			foreach (var kv in map.ToArray())
				if (kv.Key is Component c && !(c is Transform)) CopyFields(c, kv.Value, map);
			// During a scene build the copy is not woken here but with the other roots after the
			// build, whereas Unity's Instantiate calls Awake on an active copy at once.
			if (!building && root.activeInHierarchy) Activate(root);
			return (Object)map[original];
		}

		static GameObject CopyTree(GameObject src, Transform parent, Dictionary<object, object> map)
		{
			var g = new GameObject(src.name) { tag = src.tag, active = src.active };
			map[src] = g; map[src.tr] = g.tr;
			if (parent != null) { g.tr._parent = parent; parent.children.Add(g.tr); }
			g.tr.localPosition = src.tr.localPosition; g.tr.localRotation = src.tr.localRotation; g.tr.localScale = src.tr.localScale;
			foreach (Component c in src.comps)
				if (!(c is Transform) && !c.destroyed)
				{
					var n = (Component)Activator.CreateInstance(c.GetType(), true);
					n.go = g; g.comps.Add(n); all.Add(n);
					map[c] = n;
				}
			foreach (Transform t in src.tr.children) CopyTree(t.gameObject, g.tr, map);
			return g;
		}

#pragma warning disable SYSLIB0050
		static void CopyFields(object from, object to, Dictionary<object, object> map)
		{
			// Every instance field is copied, private ones included, unless it is marked
			// NonSerialized or readonly; Unity's Instantiate carries over only serialized fields
			// and leaves the rest as the copy's own field initializers set them.
			for (Type t = from.GetType(); t != null && t != typeof(Component) && t != typeof(Object) && t != typeof(object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
					if ((f.Attributes & (FieldAttributes.NotSerialized | FieldAttributes.InitOnly)) == 0) f.SetValue(to, CopyValue(f.GetValue(from), map));
		}

#pragma warning restore SYSLIB0050
		static object CopyValue(object v, Dictionary<object, object> map)
		{
			// Delegates keep the same reference, so they stay bound to the original's target;
			// Unity does not serialize delegate fields.
			if (v == null || v is string || v.GetType().IsValueType || v is Delegate) return v;
			if (map.TryGetValue(v, out object done)) return done;
			Type t = v.GetType();
			if (v is Object) return v;
			if (v is Array a)
			{
				Array n = Array.CreateInstance(t.GetElementType(), a.Length);
				map[v] = n;
				for (int i = 0; i < a.Length; i++) n.SetValue(CopyValue(a.GetValue(i), map), i);
				return n;
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				var n = (IList)Activator.CreateInstance(t);
				map[v] = n;
				foreach (object x in (IList)v) n.Add(CopyValue(x, map));
				return n;
			}
			if (t.IsDefined(typeof(SerializableAttribute), false) && t.Assembly != typeof(object).Assembly)
			{
				object n = System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(t);
				map[v] = n;
				CopyFields(v, n, map);
				return n;
			}
			// Any other reference, such as a Dictionary, ends up shared by the original and the
			// copy; Unity does not serialize such fields, so its copy keeps its own initialized
			// value.
			return v;
		}
	}

	public class YieldInstruction { }
	public sealed class WaitForSeconds : YieldInstruction { internal float seconds; public WaitForSeconds(float seconds) { this.seconds = seconds; } }
	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal object wait;
		internal double until;
		internal int frame;
		internal bool done;
	}
	public class AsyncOperation : YieldInstruction
	{
		public bool isDone { get; internal set; }
		public float progress { get; internal set; }
	}

	public static class Time
	{
		internal static double now;
		public static float time => (float)now;
		public static float deltaTime { get; internal set; }
		public static float timeScale { get; set; } = 1;
		public static int frameCount { get; internal set; }
	}
}
