// Stand-in for the Unity engine (not Unity itself): the frame loop, messages, coroutines,
// triggers, level loading, and the static time, input and screen state. The class Engine is the
// host's side: it registers levels, runs frames and sets the input for each.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public float until;
			public int frame;
			public bool done;
		}

		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal static readonly List<string> sounds = new List<string>();
		internal static int suspendAwake;
		static readonly List<Routine> routines = new List<Routine>();
		static readonly List<KeyValuePair<Object, float>> doomed = new List<KeyValuePair<Object, float>>();
		static readonly Dictionary<string, Action> levels = new Dictionary<string, Action>();
		static readonly List<string> levelNames = new List<string>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static Dictionary<long, Collider[]> contacts = new Dictionary<long, Collider[]>();
		static string nextLevel;
		static int frame;

		public static string LoadedLevel { get; private set; }
		public static IEnumerable<GameObject> Objects { get { return scene.ToArray(); } }

		// The sounds started since the last call.
		public static string[] TakeSounds()
		{
			string[] s = sounds.ToArray();
			sounds.Clear();
			return s;
		}

		public static void RegisterLevel(int index, string name, Action build)
		{
			while (levelNames.Count <= index) levelNames.Add(null);
			levelNames[index] = name;
			levels[name] = build;
		}
		internal static string LevelName(int index) { return levelNames[index]; }
		internal static void RequestLevel(string name) { nextLevel = name; }

		// Builds a registered level now, in place of the loaded one.
		public static void LoadLevel(string name)
		{
			foreach (GameObject g in scene.ToArray())
				if (g.transform.parent == null) Kill(g);
			routines.Clear();
			doomed.Clear();
			contacts.Clear();
			nextLevel = null;
			LoadedLevel = name;
			suspendAwake++;
			levels[name]();
			suspendAwake--;
			foreach (GameObject g in scene.ToArray()) AwakeTree(g);
		}

		// Keeps an object and its children out of the scene, for Instantiate to copy.
		public static void Prefab(GameObject root)
		{
			scene.Remove(root);
			root.inScene = false;
			foreach (Transform child in root.transform) Prefab(child.gameObject);
		}

		public static void SetInput(Touch[] touches, float mouseX, float mouseY)
		{
			Input.touches = touches;
			Input.mouseX = mouseX;
			Input.mouseY = mouseY;
		}

		public static void Run(float seconds)
		{
			for (float t = 0; t < seconds - 1e-4f; t += 1 / 30f) Step(1 / 30f);
		}

		public static void Step(float realDelta)
		{
			frame++;
			Time.deltaTime = realDelta * Time.timeScale;
			Time.time += Time.deltaTime;
			GameObject[] objects = scene.ToArray();
			// Unity runs FixedUpdate on its own fixed timestep, zero or more times per frame, and
			// also sends LateUpdate; here each frame calls FixedUpdate exactly once and never
			// sends LateUpdate.
			foreach (string phase in new[] { "Start", "FixedUpdate", "Update" })
				foreach (GameObject g in objects)
					foreach (Component c in g.components.ToArray())
					{
						var b = c as MonoBehaviour;
						if (b == null || !b.enabled || b.destroyed || !g.activeInHierarchy || b.started != (phase != "Start")) continue;
						b.started = true;
						var routine = Call(b, phase, false, null) as IEnumerator;
						if (routine != null) StartCoroutine(b, routine);
					}
			foreach (Routine r in routines.ToArray())
			{
				if (r.done) continue;
				if (!r.owner || !r.owner.gameObject.activeInHierarchy) r.done = true;
				else if (r.until >= 0 ? Time.time >= r.until - 1e-5f : r.frame < frame) Advance(r);
			}
			routines.RemoveAll(r => r.done);
			Triggers();
			foreach (var d in doomed.ToArray())
				if (d.Value <= Time.time)
				{
					doomed.Remove(d);
					Kill(d.Key);
				}
			if (nextLevel != null) LoadLevel(nextLevel);
		}

		internal static void Add(GameObject g)
		{
			g.inScene = true;
			scene.Add(g);
		}

		internal static void Added(Component c)
		{
			var b = c as MonoBehaviour;
			if (b != null && suspendAwake == 0 && c.gameObject.activeInHierarchy) Awake(b);
		}

		static void Awake(MonoBehaviour b)
		{
			if (b.awoken) return;
			b.awoken = true;
			Call(b, "Awake", false, null);
		}

		internal static void AwakeTree(GameObject g)
		{
			if (!g.activeInHierarchy) return;
			foreach (Component c in g.components.ToArray())
				if (c is MonoBehaviour) Awake((MonoBehaviour)c);
			foreach (Transform child in g.transform) AwakeTree(child.gameObject);
		}

		internal static void SetActive(GameObject g, bool value)
		{
			g.activeSelf = value;
			if (value && suspendAwake == 0) AwakeTree(g);
			else
				foreach (Routine r in routines)
					if (!r.owner.gameObject.activeInHierarchy) r.done = true;
		}

		internal static void Destroy(Object obj, float t)
		{
			if (obj) doomed.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
		}

		static void Kill(Object obj)
		{
			obj.destroyed = true;
			var c = obj as Component;
			if (c != null) { c.gameObject.components.Remove(c); return; }
			var g = (GameObject)obj;
			foreach (Component part in g.components) part.destroyed = true;
			scene.Remove(g);
			foreach (Transform child in g.transform) Kill(child.gameObject);
			if (g.transform.parent != null && !g.transform.parent.destroyed) g.transform.parent = null;
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
		{
			if (!owner.gameObject.activeInHierarchy)
			{
				Console.Error.WriteLine("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
				return;
			}
			var r = new Routine { owner = owner, body = body };
			routines.Add(r);
			Advance(r);
		}

		static void Advance(Routine r)
		{
			try
			{
				if (!r.body.MoveNext()) { r.done = true; return; }
			}
			catch (Exception e)
			{
				r.done = true;
				Report(e);
				return;
			}
			var wait = r.body.Current as WaitForSeconds;
			r.until = wait != null ? Time.time + wait.seconds : -1;
			r.frame = frame;
		}

		// Calls a method of any visibility by name, as Unity calls its messages.
		internal static object Call(Component target, string name, bool hasArg, object arg)
		{
			MethodInfo m = Method(target.GetType(), name);
			if (m == null) return null;
			try
			{
				return m.Invoke(target, m.GetParameters().Length == 0 ? null : new[] { hasArg ? arg : null });
			}
			catch (TargetInvocationException e)
			{
				Report(e.InnerException);
				return null;
			}
		}

		static MethodInfo Method(Type type, string name)
		{
			string key = type.FullName + "." + name;
			MethodInfo m;
			if (methods.TryGetValue(key, out m)) return m;
			for (Type t = type; m == null && t != typeof(MonoBehaviour) && t != null; t = t.BaseType)
				foreach (MethodInfo candidate in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (candidate.Name == name && candidate.GetParameters().Length <= 1) m = candidate;
			return methods[key] = m;
		}

		internal static void Send(GameObject g, string name, bool hasArg, object arg, bool needReceiver)
		{
			bool received = false;
			foreach (Component c in g.components.ToArray())
			{
				var b = c as MonoBehaviour;
				if (b == null || b.destroyed || Method(b.GetType(), name) == null) continue;
				received = true;
				var routine = Call(b, name, hasArg, arg) as IEnumerator;
				if (routine != null) StartCoroutine(b, routine);
			}
			if (!received && needReceiver) Console.Error.WriteLine("SendMessage " + name + " has no receiver!");
		}

		// The enabled colliders of the scene's active objects.
		internal static List<Collider> Colliders()
		{
			var colliders = new List<Collider>();
			foreach (GameObject g in scene)
				foreach (Component c in g.components)
				{
					var col = c as Collider;
					if (col != null && col.Live) colliders.Add(col);
				}
			return colliders;
		}

		static void Triggers()
		{
			List<Collider> colliders = Colliders();
			var now = new Dictionary<long, Collider[]>();
			Vector3 aMin, aMax, bMin, bMax;
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider a = colliders[i], b = colliders[j];
					// Unity sends trigger messages only when one of the pair has a Rigidbody or
					// CharacterController; here any overlapping pair in which either collider is a
					// trigger gets them.
					if (a.gameObject == b.gameObject || !a.isTrigger && !b.isTrigger) continue;
					a.GetBox(out aMin, out aMax);
					b.GetBox(out bMin, out bMax);
					if (!Collider.Overlap(aMin, aMax, bMin, bMax)) continue;
					long key = Math.Min(a.id, b.id) * 1000000000L + Math.Max(a.id, b.id);
					now[key] = new[] { a, b };
					TriggerMessage(contacts.ContainsKey(key) ? "OnTriggerStay" : "OnTriggerEnter", a, b);
				}
			foreach (var pair in contacts)
				if (!now.ContainsKey(pair.Key)) TriggerMessage("OnTriggerExit", pair.Value[0], pair.Value[1]);
			contacts = now;
		}

		static void TriggerMessage(string name, Collider a, Collider b)
		{
			if (a && b) Send(a.gameObject, name, true, b, false);
			if (a && b) Send(b.gameObject, name, true, a, false);
		}

		// Printed as Unity's console would, and the loop goes on.
		static void Report(Exception e)
		{
			Console.Error.WriteLine(e.GetType().Name + ": " + e.Message + " (in " + (e.TargetSite == null ? "?" : e.TargetSite.DeclaringType + "." + e.TargetSite.Name) + ")");
		}
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float timeScale = 1;
	}

	public static class Screen
	{
		/// <summary>
		/// These are fixed at 800 by 480 and writable here; Unity's Screen.width and height are
		/// read-only and report the real window size.
		/// </summary>
		public static int width = 800, height = 480;
	}

	public static class Input
	{
		internal static Touch[] touches_ = new Touch[0];
		internal static float mouseX, mouseY;
		public static Touch[] touches { get { return touches_; } internal set { touches_ = value ?? new Touch[0]; } }
		public static int touchCount { get { return touches_.Length; } }
		public static Touch GetTouch(int index) { return touches_[index]; }
		/// <summary>
		/// Any name other than Mouse X or Mouse Y gives 0 here, including Horizontal and Vertical;
		/// Unity returns input for every axis it has set up and throws for an unknown name.
		/// </summary>
		public static float GetAxis(string axisName) { return axisName == "Mouse X" ? mouseX : axisName == "Mouse Y" ? mouseY : 0; }
	}

	public static class Application
	{
		public static string loadedLevelName { get { return Engine.LoadedLevel; } }
		public static void LoadLevel(string name) { Engine.RequestLevel(name); }
		public static void LoadLevel(int index) { Engine.RequestLevel(Engine.LevelName(index)); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.Error.WriteLine(message); }
		/// <summary>
		/// Empty: Unity draws the ray in the Scene view, but this does nothing.
		/// </summary>
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}
}
