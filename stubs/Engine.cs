// Stand-in for the Unity engine's player loop: the host class Engine builds nothing by itself; it runs
// the frames, messages, coroutines, invokes, destroys and level loads for the objects the host makes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>What OnGUI drew this frame: text or texture, the screen rect and GUI.color.</summary>
	public class GUIRecord
	{
		public string text;
		public Texture texture;
		public Rect rect;
		public Color color;
	}

	/// <summary>A ray that Gizmos.DrawRay drew this frame.</summary>
	public class GizmoRay
	{
		public Vector3 from, direction;
		public Color color;
	}

	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly HashSet<Object> destroys = new HashSet<Object>();
		internal static readonly List<Coroutine> routines = new List<Coroutine>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		internal static double now;
		/// <summary>When the current scene loaded.</summary>
		internal static double loaded;
		internal static int frame, pendingLevel = -1;
		static readonly Dictionary<(Type, string), MethodInfo[]> methods = new Dictionary<(Type, string), MethodInfo[]>();

		internal class Invocation
		{
			public MonoBehaviour owner;
			public string method;
			public double at;
			public float rate;
		}

		/// <summary>The host's frame time; Time.deltaTime takes it each frame.</summary>
		public static float FrameTime = 1 / 60f;
		/// <summary>Scene names in build order; an index may have no name.</summary>
		public static string[] BuildList = new string[0];
		public static readonly List<GUIRecord> Drawn = new List<GUIRecord>();
		public static readonly List<GizmoRay> Rays = new List<GizmoRay>();
		/// <summary>Every line Debug and print wrote.</summary>
		public static readonly List<string> Log = new List<string>();
		/// <summary>Calls that leave the game: OpenURL, Quit and the services' stand-ins.</summary>
		public static readonly List<string> Calls = new List<string>();

		public static void Reset()
		{
			foreach (GameObject g in objects)
			{
				g.destroyed = true;
				foreach (Component c in g.components) c.destroyed = true;
			}
			objects.Clear();
			destroys.Clear();
			routines.Clear();
			invokes.Clear();
			Drawn.Clear();
			Rays.Clear();
			Log.Clear();
			Calls.Clear();
			BuildList = new string[0];
			FrameTime = 1 / 60f;
			now = loaded = Time.time = Time.deltaTime = 0;
			frame = 0;
			pendingLevel = -1;
			Application.loadedLevel = 0;
			Application.systemLanguage = SystemLanguage.English;
			Application.targetFrameRate = -1;
			Debug.isDebugBuild = false;
			Screen.width = 1280;
			Screen.height = 720;
			Screen.showCursor = true;
			AudioListener.volume = 1;
			Random.seed = 0;
			PlayerPrefs.DeleteAll();
			Input.Reset();
			Physics.Reset();
			GameCenterSingleton.Reset();
		}

		/// <summary>A GameObject that stands as an asset: outside the scene until instantiated.</summary>
		public static GameObject Prefab(string name)
		{
			var g = new GameObject(name);
			g.prefab = true;
			return g;
		}

		public static void Run(float seconds) => Step((int)Math.Ceiling(seconds / FrameTime - 1e-4));

		public static void Step(int frames = 1)
		{
			for (int i = 0; i < frames; i++) Frame();
		}

		static void Frame()
		{
			frame++;
			now += FrameTime;
			Time.deltaTime = FrameTime;
			Time.time = (float)now;
			for (bool again = true; again;)
			{
				again = false;
				foreach (MonoBehaviour b in Behaviours(false))
					if (!b.started && b.enabled)
					{
						b.started = again = true;
						Call(b, "Start");
					}
			}
			// FixedUpdate runs exactly once per frame here, just before the physics step, whatever
			// FrameTime is; Unity runs it on its own fixed timestep instead, so a frame there may
			// see it zero, one or several times.
			Each("FixedUpdate");
			Physics.Step();
			Physics.Mouse();
			Each("Update");
			foreach (Coroutine c in routines.ToArray())
				if (c.frame < frame && Ready(c)) Resume(c);
			foreach (Invocation v in invokes.ToArray())
				if (v.at <= now + 1e-6 && Alive(v.owner))
				{
					if (v.rate < 0) invokes.Remove(v);
					else v.at += v.rate;
					Call(v.owner, v.method);
				}
			Each("LateUpdate");
			Drawn.Clear();
			Rays.Clear();
			// Each script's OnGUI is called once per frame, with the GUI state reset before every
			// script; Unity calls OnGUI several times a frame: once for layout, once for repaint
			// and once per input event.
			Each("OnGUI", GUI.Begin);
			Camera.current = Camera.main;
			// OnDrawGizmos is called every frame in this loop, while Unity calls it only in the
			// editor, when gizmos are drawn.
			Each("OnDrawGizmos");
			Camera.current = null;
			Flush();
			// A level load here only destroys the root objects not kept by DontDestroyOnLoad and
			// updates the level index and load time. No objects of the new scene are made, so the
			// host must build them, whereas Unity loads the scene's own objects.
			if (pendingLevel >= 0)
			{
				foreach (GameObject g in Live().Where(g => g.transform.parent == null && !g.keep)) destroys.Add(g);
				Flush();
				Application.loadedLevel = pendingLevel;
				loaded = now;
				pendingLevel = -1;
			}
			Input.EndFrame();
		}

		internal static void Record(string call)
		{
			Calls.Add(call);
			Console.WriteLine(call);
		}

		internal static IEnumerable<GameObject> Live() => objects.Where(g => g.InScene).ToArray();

		static IEnumerable<MonoBehaviour> Behaviours(bool started) =>
			Live().SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(b => !b.destroyed && (!started || b.started && b.enabled)).ToArray();

		static void Each(string method, Action before = null)
		{
			foreach (MonoBehaviour b in Behaviours(true))
			{
				before?.Invoke();
				Call(b, method);
			}
		}

		static bool Alive(MonoBehaviour b) => b && b.gameObject.InScene;

		static bool Ready(Coroutine c)
		{
			if (c.wait is WWW w) return w.isDone;
			return now + 1e-4 >= c.until;
		}

		internal static void Resume(Coroutine c)
		{
			c.frame = frame;
			bool more;
			try { more = Alive(c.owner) && c.routine.MoveNext(); }
			catch (Exception e) { Debug.LogError(e); more = false; }
			if (!more) { routines.Remove(c); return; }
			c.wait = c.routine.Current;
			c.until = c.wait is WaitForSeconds s ? now + s.seconds : now;
		}

		static MethodInfo[] Methods(Type t, string name)
		{
			if (!methods.TryGetValue((t, name), out MethodInfo[] found))
			{
				var list = new List<MethodInfo>();
				for (Type b = t; b != null && b != typeof(MonoBehaviour); b = b.BaseType)
					list.AddRange(b.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.Where(m => m.Name == name && m.GetParameters().Length <= 1 && !list.Any(o => o.GetBaseDefinition() == m.GetBaseDefinition())));
				methods[(t, name)] = found = list.ToArray();
			}
			return found;
		}

		/// <summary>Calls a message method on one script, as Unity does: with the value when the method takes it,
		/// else with none; a method returning IEnumerator starts as a coroutine. Returns false when it has none.</summary>
		internal static bool Call(Component c, string name, object value = null, bool hasValue = false)
		{
			if (!(c is MonoBehaviour b)) return false;
			MethodInfo[] all = Methods(c.GetType(), name);
			MethodInfo m = all.FirstOrDefault(x => x.GetParameters().Length == 1 && hasValue && (value == null ? !x.GetParameters()[0].ParameterType.IsValueType : x.GetParameters()[0].ParameterType.IsInstanceOfType(value)))
				?? all.FirstOrDefault(x => x.GetParameters().Length == 0);
			if (m == null) return false;
			try
			{
				object r = m.Invoke(b, m.GetParameters().Length == 1 ? new[] { value } : null);
				if (r is IEnumerator e) b.StartCoroutine(e);
			}
			catch (TargetInvocationException e) { Debug.LogError(e.InnerException); }
			return true;
		}

		internal static void Message(GameObject[] targets, string name, object value, SendMessageOptions options)
		{
			bool received = false;
			foreach (GameObject g in targets)
				foreach (Component c in g.components.ToArray())
					if (!c.destroyed) received |= Call(c, name, value, value != null);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + name + " has no receiver!");
		}

		/// <summary>Fills what Unity's serializer would: empty arrays and strings, new serializable classes.</summary>
		internal static void SerializerDefaults(Component c)
		{
			for (Type t = c.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
				{
					Type ft = f.FieldType;
					if (f.GetValue(c) != null || f.IsDefined(typeof(NonSerializedAttribute))) continue;
					if (ft.IsArray) f.SetValue(c, Array.CreateInstance(ft.GetElementType(), 0));
					else if (ft == typeof(string)) f.SetValue(c, "");
					else if (ft == typeof(GUIStyle) || ft.IsClass && !ft.IsAbstract && ft.IsDefined(typeof(SerializableAttribute), false) && ft.Assembly != typeof(object).Assembly
						&& !typeof(Object).IsAssignableFrom(ft) && ft.GetConstructor(Type.EmptyTypes) != null)
						f.SetValue(c, Activator.CreateInstance(ft));
				}
		}

		internal static Object Clone(Object original, Vector3? position, Quaternion rotation)
		{
			GameObject src = original as GameObject ?? ((Component)original).gameObject;
			var made = new List<GameObject>();
			GameObject g = CloneTree(src, null, made);
			g.name = src.name + "(Clone)";
			g.transform.localPosition = position ?? src.transform.position;
			g.transform.localRotation = position.HasValue ? rotation : src.transform.rotation;
			foreach (GameObject m in made)
				foreach (Component c in m.components.ToArray()) Call(c, "Awake");
			return original is Component oc ? g.GetComponent(oc.GetType()) : g;
		}

		static GameObject CloneTree(GameObject src, Transform parent, List<GameObject> made)
		{
			var g = new GameObject(src.name) { tag = src.tag };
			made.Add(g);
			if (parent != null) g.transform.Attach(parent);
			src.transform.CopyTo(g.transform);
			foreach (Component c in src.components.Skip(1).Where(c => !c.destroyed))
			{
				var n = (Component)Activator.CreateInstance(c.GetType());
				c.CopyTo(n);
				n.gameObject = g;
				g.components.Add(n);
			}
			foreach (Transform child in src.transform.children.ToArray()) CloneTree(child.gameObject, g.transform, made);
			return g;
		}

		static void Flush()
		{
			while (destroys.Count > 0)
			{
				Object o = destroys.First();
				destroys.Remove(o);
				if (o.destroyed) continue;
				if (o is GameObject g)
				{
					foreach (GameObject d in g.Tree().ToArray())
					{
						foreach (Component c in d.components.ToArray()) Kill(c);
						d.destroyed = true;
						objects.Remove(d);
					}
					g.transform.parent?.children.Remove(g.transform);
				}
				else if (o is Component c) Kill(c);
			}
		}

		static void Kill(Component c)
		{
			if (c.destroyed) return;
			if (!c.gameObject.destroyed) Call(c, "OnDestroy");
			c.destroyed = true;
			c.gameObject.components.Remove(c);
		}
	}
}
