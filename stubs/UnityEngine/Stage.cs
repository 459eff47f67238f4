// Stands in for the engine's player loop, scene loading and the scene's own part; Stage is the start's handle on it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Stage
	{
		// --- the start's API ---
		/// <summary>Builds the named scene (called by LoadLevel after the old scene is gone); returns the level index.</summary>
		public static Func<string, int> SceneLoader;
		/// <summary>Set by Application.Quit.</summary>
		public static bool QuitAsked;
		/// <summary>What the device/browser side was asked (OpenURL, ExternalCall, AndroidJavaObject.Call, vibration).</summary>
		public static readonly List<string> Requests = new List<string>();
		/// <summary>Live scripts of a type in creation order.</summary>
		public static List<MonoBehaviour> Scripts(Type t) { return behaviours.Where(b => !b.bDestroyed && !b.go.bPrefab && t.IsInstanceOfType(b)).ToList(); }
		public static List<MonoBehaviour> Scripts(string typeName) { return behaviours.Where(b => !b.bDestroyed && !b.go.bPrefab && b.GetType().Name == typeName).ToList(); }
		/// <summary>Makes Input.GetKeyDown/GetKeyUp(key) true for the next frame.</summary>
		public static void PressKey(KeyCode key) { keysNext.Add(key); }
		/// <summary>Sends OnApplicationPause(paused) to every script.</summary>
		public static void Pause(bool paused) { Broadcast("OnApplicationPause", paused); }
		/// <summary>Builds a scene from script types: one object per script, named after it; fills references, then Awake/OnEnable.</summary>
		public static void Build(IEnumerable<Type> scripts)
		{
			List<MonoBehaviour> made = new List<MonoBehaviour>();
			foreach (Type t in scripts)
			{
				project = t.Assembly;
				GameObject g = new GameObject(t.Name, true, false);
				MonoBehaviour mb = (MonoBehaviour)Activator.CreateInstance(t);
				Attach(g, mb); made.Add(mb);
			}
			foreach (MonoBehaviour mb in made) Fill(mb, 0);
			foreach (MonoBehaviour mb in made) Wake(mb);
		}
		/// <summary>Runs one frame: Start, Update, Invoke, coroutines, end of frame, destroys, level load.</summary>
		public static void Frame()
		{
			Time.Tick(); nFrame++;
			keysNow = keysNext; keysNext = new HashSet<KeyCode>();
			foreach (MonoBehaviour b in behaviours.ToArray())
				if (!b.bDestroyed && b.bAwoken && !b.bStarted && b.isActiveAndEnabled) { b.bStarted = true; Run(b, "Start", null); }
			foreach (MonoBehaviour b in behaviours.ToArray())
				if (!b.bDestroyed && b.bStarted && b.isActiveAndEnabled) Message(b, "Update");
			foreach (Invocation i in invokes.Where(x => x.fDue <= Time.time).ToArray())
			{
				invokes.Remove(i);
				if (!i.owner.bDestroyed) Message(i.owner, i.szName);
			}
			StepCoroutines(false);
			StepCoroutines(true);
			while (destroyQueue.Count > 0) { Object o = destroyQueue[0]; destroyQueue.RemoveAt(0); DestroyNow(o); }
			if (szPendingLevel != null) { string s = szPendingLevel; szPendingLevel = null; LoadNow(s); }
		}
		/// <summary>Destroys every object (kept ones too) and forgets pending work: a fresh start for a test.</summary>
		public static void Reset()
		{
			foreach (GameObject g in roots.ToArray()) DestroyNow(g);
			coroutines.Clear(); invokes.Clear(); destroyQueue.Clear(); Requests.Clear();
			szPendingLevel = null; QuitAsked = false; Application.loadedLevelName = "";
		}

		// --- inside the stand-in ---
		internal static List<GameObject> roots = new List<GameObject>();
		internal static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static List<Object> destroyQueue = new List<Object>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static List<Invocation> invokes = new List<Invocation>();
		internal static HashSet<KeyCode> keysNow = new HashSet<KeyCode>(), keysNext = new HashSet<KeyCode>();
		internal static string szPendingLevel;
		internal static int nFrame;
		internal static System.Reflection.Assembly project;	// the scripts' assembly: only its scripts get the scene's references
		internal class Invocation { public MonoBehaviour owner; public string szName; public float fDue; }

		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		internal static MethodInfo FindMethod(Type t, string name)
		{
			if (methods.TryGetValue((t, name), out MethodInfo m)) return m;
			for (Type x = t; x != null && m == null; x = x.BaseType)
				m = x.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(y => y.Name == name && y.GetParameters().Length <= 1).OrderByDescending(y => y.GetParameters().Length).FirstOrDefault();
			return methods[(t, name)] = m;
		}
		// Calls a message on a script; true if it has the method.
		internal static bool Message(MonoBehaviour b, string name, object arg = null) { return Run(b, name, arg) != null || FindMethod(b.GetType(), name) != null; }
		static object Run(MonoBehaviour b, string name, object arg)
		{
			MethodInfo m = FindMethod(b.GetType(), name);
			if (m == null) return null;
			try
			{
				object r = m.Invoke(b, m.GetParameters().Length == 0 ? null : new object[] { arg });
				if (r is IEnumerator e) StartCoroutine(b, e, null);
				return r;
			}
			catch (TargetInvocationException ex) { LogException(ex.InnerException); }
			catch (ArgumentException ex) { LogException(ex); }
			return null;
		}
		internal static void LogException(Exception e)
		{
			string[] st = (e.StackTrace ?? "").Split('\n');
			Console.WriteLine(e.GetType().Name + ": " + e.Message + " " + string.Join(" ", st.Take(3).Select(s => s.Trim())));
		}
		internal static void Broadcast(string name, object arg = null)
		{
			foreach (MonoBehaviour b in behaviours.ToArray()) if (!b.bDestroyed && b.bAwoken) Message(b, name, arg);
		}

		internal static void Attach(GameObject g, Component c)
		{
			c.go = g; g.comps.Add(c);
			if (c is MonoBehaviour mb) behaviours.Add(mb);
			if (c is Camera cam) Camera.cams.Add(cam);
		}
		// Awake and OnEnable, once the object is active (prefab parts wait for their copy).
		internal static void Wake(Component c)
		{
			if (!(c is MonoBehaviour mb) || mb.bAwoken || c.go.bPrefab || !c.go.activeInHierarchy) return;
			mb.bAwoken = true;
			Message(mb, "Awake");
			if (mb.bEnabled && !mb.bDestroyed && mb.go.activeInHierarchy) Message(mb, "OnEnable");
		}
		internal static void ActiveChanged(GameObject g, bool on)
		{
			foreach (Component c in g.comps.ToArray())
			{
				if (!(c is MonoBehaviour mb) || mb.bDestroyed) continue;
				if (on) { if (!mb.bAwoken) Wake(mb); else if (mb.bEnabled) Message(mb, "OnEnable"); }
				else { if (mb.bAwoken && mb.bEnabled) Message(mb, "OnDisable"); coroutines.RemoveAll(x => x.owner == mb); }
			}
			foreach (Transform t in g.transform.children.ToArray()) if (t.gameObject.bActive) ActiveChanged(t.gameObject, on);
		}
		internal static void DestroyNow(Object o)
		{
			if (o.bDestroyed) return;
			if (o is GameObject g)
			{
				foreach (Transform t in g.transform.children.ToArray()) DestroyNow(t.gameObject);
				foreach (Component c in g.comps.ToArray()) DestroyNow(c);
				g.transform.parent = null; roots.Remove(g);
			}
			else if (o is Component c)
			{
				if (c is MonoBehaviour mb)
				{
					if (mb.bAwoken && mb.bEnabled && c.go.activeInHierarchy) Message(mb, "OnDisable");
					if (mb.bAwoken) Message(mb, "OnDestroy");
					behaviours.Remove(mb); coroutines.RemoveAll(x => x.owner == mb); invokes.RemoveAll(x => x.owner == mb);
				}
				if (c is Camera cam) Camera.cams.Remove(cam);
				if (!(c is Transform)) c.go.comps.Remove(c);
			}
			o.bDestroyed = true;
		}

		static void LoadNow(string name)
		{
			foreach (GameObject g in roots.ToArray()) if (!g.bKeep) DestroyNow(g);
			Application.loadedLevelName = name;
			Debug.Log("[scene] " + name);
			int n = SceneLoader == null ? 0 : SceneLoader(name);
			Application.loadedLevel = n;
			Broadcast("OnLevelWasLoaded", n);
		}

		// GameObject.Find / Transform.Find: the scene's object at the path, else (where blanks are allowed) a blank one made there.
		internal static GameObject Find(Transform from, string path, bool make)
		{
			string[] parts = path.Trim('/').Split('/');
			GameObject g = Walk(from == null ? roots : from.children.Select(t => t.gameObject), parts, 0);
			if (g == null && from == null)
				foreach (GameObject r in All()) if (r.name == parts[0] && (g = Walk(new[] { r }, parts, 0)) != null) break;
			if (g != null || !make) return g;
			Transform cur = from;
			foreach (string p in parts)
			{
				GameObject next = cur == null ? roots.FirstOrDefault(r => r.name == p) : cur.children.Select(t => t.gameObject).FirstOrDefault(r => r.name == p);
				if (next == null) { next = new GameObject(p, true, false); next.transform.parent = cur; }
				cur = next.transform;
			}
			return cur.gameObject;
		}
		static GameObject Walk(IEnumerable<GameObject> level, string[] parts, int i)
		{
			foreach (GameObject g in level.ToArray())
				if (!g.bDestroyed && g.name == parts[i])
				{
					if (i == parts.Length - 1) return g;
					GameObject r = Walk(g.transform.children.Select(t => t.gameObject), parts, i + 1);
					if (r != null) return r;
				}
			return null;
		}
		static IEnumerable<GameObject> All()
		{
			Stack<GameObject> st = new Stack<GameObject>(roots.ToArray().Reverse());
			while (st.Count > 0) { GameObject g = st.Pop(); yield return g; foreach (Transform t in g.transform.children.ToArray().Reverse()) st.Push(t.gameObject); }
		}

		// The scene's references: null object fields get blanks named after the field; script fields get the scene's instance.
		internal static void Fill(MonoBehaviour mb, int depth)
		{
			if (depth > 3 || mb.GetType().Assembly != project) return;
			for (Type t = mb.GetType(); t != null && t.Assembly == project; t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsInitOnly || (f.Attributes & FieldAttributes.NotSerialized) != 0 || !(f.IsPublic || f.IsDefined(typeof(SerializeField), false))) continue;
					Type ft = f.FieldType;
					object v = f.GetValue(mb);
					if (ft == typeof(string)) { if (v == null) f.SetValue(mb, ""); continue; }
					if (ft.IsArray && IsRef(ft.GetElementType()))
					{
						Array a = (Array)v ?? Array.CreateInstance(ft.GetElementType(), 10);
						for (int i = 0; i < a.Length; i++) if (a.GetValue(i) == null) a.SetValue(Blank(mb, f.Name + i, ft.GetElementType(), depth), i);
						f.SetValue(mb, a);
					}
					else if (IsRef(ft) && (v == null || (v is Object o && !o))) f.SetValue(mb, Blank(mb, f.Name, ft, depth));
				}
		}
		static bool IsRef(Type t) { return t == typeof(GameObject) || (typeof(Component).IsAssignableFrom(t) && !t.IsAbstract); }
		static object Blank(MonoBehaviour owner, string name, Type t, int depth)
		{
			if (typeof(MonoBehaviour).IsAssignableFrom(t) && t.Assembly == project)
			{
				MonoBehaviour there = behaviours.FirstOrDefault(b => !b.bDestroyed && b.GetType() == t);
				if (there != null) return there;
			}
			// a field named after a script of the scene (as P_GOLDBOX.P_InGoldBoxMsg) is that script's object
			MonoBehaviour named = behaviours.FirstOrDefault(b => !b.bDestroyed && string.Equals(b.GetType().Name, name, StringComparison.OrdinalIgnoreCase));
			if (named != null) return t == typeof(GameObject) ? named.gameObject : named.gameObject.GetComponent(t);
			GameObject g = new GameObject(name, true, false);
			g.transform.parent = owner.transform;
			if (t == typeof(GameObject)) return g;
			return t == typeof(Transform) ? g.transform : AddBlank(g, t, depth + 1);
		}
		// A component a blank object answers with: a script gets the scene's references before its Awake.
		internal static Component AddBlank(GameObject g, Type t, int depth = 0)
		{
			Component c = (Component)Activator.CreateInstance(t);
			Attach(g, c);
			if (c is MonoBehaviour m) Fill(m, depth);
			Wake(c);
			return c;
		}

		// Instantiate: a copy of the object, its components' fields (references inside the copied tree point into the copy) and children.
		internal static GameObject Clone(GameObject src)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject g = Copy(src, null, map);
			g.name = src.name + "(Clone)";
			g.bClone = true;
			foreach (KeyValuePair<Object, Object> kv in map.ToArray())
				if (kv.Key is Component c && !(c is Transform)) CopyFields(c, (Component)kv.Value, map);
			foreach (Object o in map.Values.ToArray()) if (o is MonoBehaviour mb) Wake(mb);
			return g;
		}
		static GameObject Copy(GameObject src, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject g = new GameObject(src.name, src.bBlank, false);
			g.bActive = src.bActive;
			g.transform.parent = parent;
			g.transform.localPosition = src.transform.localPosition; g.transform.localScale = src.transform.localScale; g.transform.localRotation = src.transform.localRotation;
			map[src] = g; map[src.transform] = g.transform;
			foreach (Component c in src.comps)
				if (!(c is Transform)) { Component n = (Component)Activator.CreateInstance(c.GetType()); Attach(g, n); map[c] = n; if (c is Behaviour b) ((Behaviour)n).bEnabled = b.bEnabled; }
			foreach (Transform t in src.transform.children) Copy(t.gameObject, g.transform, map);
			return g;
		}
		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			for (Type t = from.GetType(); t != null && t.Assembly != typeof(Stage).Assembly; t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object v = f.GetValue(from);
					if (v is Object o && map.TryGetValue(o, out Object n)) v = n;
					f.SetValue(to, v);
				}
		}

		// Coroutines.
		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator e, string name)
		{
			if (e == null) return null;
			Coroutine co = new Coroutine { owner = owner, szName = name };
			co.stack.Push(e);
			coroutines.Add(co);
			Step(co);
			return co;
		}
		static void StepCoroutines(bool endOfFrame)
		{
			foreach (Coroutine co in coroutines.ToArray())
				if (!co.bDone && coroutines.Contains(co) && (co.wait is WaitForEndOfFrame) == endOfFrame && (endOfFrame || co.nFrame < nFrame) && Ready(co)) Step(co);
		}
		static bool Ready(Coroutine co)
		{
			if (co.wait is WaitForSeconds) return Time.time >= co.fUntil;
			if (co.wait is WWW w) return w.isDone;
			if (co.wait is Coroutine c) return c.bDone;
			return true;
		}
		static void Step(Coroutine co)
		{
			while (true)
			{
				IEnumerator top = co.stack.Peek();
				bool bMoved;
				try { bMoved = top.MoveNext(); }
				catch (Exception ex) { LogException(ex); bMoved = false; co.stack.Clear(); }
				if (!bMoved)
				{
					if (co.stack.Count > 0) co.stack.Pop();
					if (co.stack.Count == 0) { co.bDone = true; coroutines.Remove(co); return; }
					continue;
				}
				object cur = top.Current;
				if (cur is IEnumerator sub) { co.stack.Push(sub); continue; }
				co.wait = cur; co.nFrame = nFrame;
				if (cur is WaitForSeconds ws) co.fUntil = Time.time + ws.fSeconds;
				return;
			}
		}
	}
}
