// Stands in for UnityEngine.GameObject and Transform.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal List<Component> comps = new List<Component>();
		internal bool bActive = true, bBlank, bKeep, bPrefab, bClone;
		Transform tr;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) : this(name, false, false) { }
		internal GameObject(string name, bool blank, bool prefab)
		{
			this.name = name; bBlank = blank; bPrefab = prefab;
			tr = new Transform(); tr.go = this; comps.Add(tr);
			if (!prefab) Stage.roots.Add(this);
		}

		public Transform transform { get { return tr; } }
		public GameObject gameObject { get { return this; } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public bool activeSelf { get { return bActive; } }
		public bool activeInHierarchy { get { return bActive && (tr.parent == null || tr.parent.gameObject.activeInHierarchy); } }

		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		public Component GetComponent(Type t)
		{
			foreach (Component c in comps) if (t.IsInstanceOfType(c)) return c;
			return bBlank && !t.IsAbstract ? Stage.AddBlank(this, t) : null;
		}
		public Component GetComponent(string type)
		{
			foreach (Component c in comps) if (c.GetType().Name == type) return c;
			Type t = bBlank && Stage.project != null ? Stage.project.GetType(type) : null;
			return t != null && typeof(Component).IsAssignableFrom(t) ? Stage.AddBlank(this, t) : null;
		}
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type t)
		{
			Component c = (Component)Activator.CreateInstance(t);
			Stage.Attach(this, c);
			if (bBlank && c is MonoBehaviour m) Stage.Fill(m, 1);	// a blank's script has its references, as in a prefab
			Stage.Wake(c);
			return c;
		}
		public T GetComponentInChildren<T>() where T : Component
		{
			T[] all = GetComponentsInChildren<T>(false);
			return all.Length > 0 ? all[0] : (bBlank && !typeof(T).IsAbstract ? (T)Stage.AddBlank(this, typeof(T)) : null);
		}
		public T[] GetComponentsInChildren<T>() where T : Component { return GetComponentsInChildren<T>(false); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) where T : Component
		{
			List<T> l = new List<T>();
			Collect(this, l, includeInactive);
			if (l.Count == 0 && bBlank && bClone && !typeof(T).IsAbstract) l.Add((T)Stage.AddBlank(this, typeof(T)));	// a copy of a blank prefab has the parts asked of it
			return l.ToArray();
		}
		static void Collect<T>(GameObject g, List<T> l, bool inactive) where T : Component
		{
			if (!inactive && !g.bActive) return;
			foreach (Component c in g.comps) if (c is T t) l.Add(t);
			foreach (Transform ch in g.tr.children) Collect(ch.gameObject, l, inactive);
		}

		public void SendMessage(string method) { SendMessage(method, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string method, object value) { SendMessage(method, value, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string method, object value, SendMessageOptions options)
		{
			bool bHit = false;
			if (activeInHierarchy)	// inactive objects get no messages
				foreach (Component c in comps.ToArray())
					if (c is MonoBehaviour mb && !mb.bDestroyed) bHit |= Stage.Message(mb, method, value);
			if (!bHit && options == SendMessageOptions.RequireReceiver) Debug.Log("SendMessage " + method + " has no receiver!");
		}

		public void SetActive(bool value)
		{
			if (bActive == value) return;
			bool bWas = activeInHierarchy;
			bActive = value;
			if (bWas != activeInHierarchy && !bPrefab) Stage.ActiveChanged(this, value);
		}

		public static GameObject Find(string path) { return Stage.Find(null, path, true); }
	}

	public class Transform : Component
	{
		internal List<Transform> children = new List<Transform>();
		Transform par;
		public Vector3 localPosition { get; set; }
		public Vector3 localScale { get; set; } = Vector3.one;
		public Quaternion localRotation { get; set; } = Quaternion.identity;
		public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }
		public int childCount { get { return children.Count; } }
		public Transform root { get { return par == null ? this : par.root; } }
		public Transform GetChild(int i) { return children[i]; }
		public void Rotate(Vector3 euler) { localEulerAngles = localEulerAngles + euler; }
		public Transform parent
		{
			get { return par; }
			set
			{
				if (par == value) return;
				if (par != null) par.children.Remove(this); else Stage.roots.Remove(go);
				par = value;
				if (par != null) par.children.Add(this); else if (!go.bPrefab) Stage.roots.Add(go);
			}
		}
		public Transform FindChild(string path) { return Find(path); }
		public Transform Find(string path) { GameObject g = Stage.Find(this, path, go.bBlank); return g == null ? null : g.transform; }
	}
}
