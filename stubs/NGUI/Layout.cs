// Stands in for the NGUI panels and layout (UIPanel, UIGrid, UIScrollView, UIDragScrollView, SpringPanel, TweenAlpha, UICamera, NGUITools).
using UnityEngine;

public class UIPanel : MonoBehaviour
{
	public int depth;
	public Vector2 clipOffset;
	public float width = 0f;
	public float height = 0f;
}

public class UIGrid : MonoBehaviour
{
	public enum Arrangement { Horizontal, Vertical }
	public Arrangement arrangement;
	public float cellWidth = 200f;
	public float cellHeight = 200f;
	public bool repositionNow;

	// Lays the active children out one cell apart: rightwards, or downwards for a vertical grid.
	public void Reposition()
	{
		repositionNow = false;
		int n = 0;
		for (int i = 0; i < transform.childCount; i++)
		{
			Transform t = transform.GetChild(i);
			if (!t.gameObject.activeSelf) continue;
			float z = t.localPosition.z;
			t.localPosition = arrangement == Arrangement.Horizontal ? new Vector3(cellWidth * n, 0f, z) : new Vector3(0f, -cellHeight * n, z);
			n++;
		}
	}

	void Update()
	{
		if (repositionNow) Reposition();
	}
}

public class UIScrollView : MonoBehaviour
{
	public enum Movement { Horizontal, Vertical }
	public delegate void OnDragFinished();
	public Movement movement;
	public OnDragFinished onDragFinished;
}

public class UIDragScrollView : MonoBehaviour
{
	public UIScrollView scrollView;
}

// Moves its object towards target, easing in, and switches itself off on arrival.
public class SpringPanel : MonoBehaviour
{
	public Vector3 target;
	public float strength = 10f;

	// Until a target is given, the spring holds its object where it is.
	void Awake() { target = transform.localPosition; }

	void Update()
	{
		Vector3 p = transform.localPosition;
		float k = strength * Time.deltaTime;
		if (k > 1f) k = 1f;
		p = new Vector3(p.x + (target.x - p.x) * k, p.y + (target.y - p.y) * k, p.z + (target.z - p.z) * k);
		float dx = target.x - p.x, dy = target.y - p.y, dz = target.z - p.z;
		if (dx * dx + dy * dy + dz * dz < 0.01f) { p = target; enabled = false; }
		transform.localPosition = p;
	}
}

// Fades its widget's alpha from 'from' to 'to' over duration seconds after delay, then switches itself off.
public class TweenAlpha : MonoBehaviour
{
	public float from = 1f, to = 1f, duration = 1f, delay;
	float fTime;

	void OnEnable() { fTime = 0f; }

	void Update()
	{
		fTime += Time.deltaTime;
		if (fTime < delay) return;
		float t = duration > 0f ? (fTime - delay) / duration : 1f;
		if (t > 1f) t = 1f;
		UIWidget w = GetComponent<UIWidget>();
		if (w != null) w.alpha = from + (to - from) * t;
		if (t >= 1f) enabled = false;
	}
}

public class UICamera : MonoBehaviour
{
	static Camera mCam;
	// the scene's UI camera (made when the scene has none)
	public static Camera currentCamera
	{
		get { if (mCam == null) mCam = new GameObject("UICamera").AddComponent<Camera>(); return mCam; }
		set { mCam = value; }
	}
}

public static class NGUITools
{
	// A copy of prefab (a new object when none) under parent, at its origin.
	public static GameObject AddChild(GameObject parent, GameObject prefab)
	{
		GameObject go = prefab != null ? (GameObject)Object.Instantiate(prefab) : new GameObject();
		if (parent != null) go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3(0f, 0f, 0f);
		go.transform.localScale = new Vector3(1f, 1f, 1f);
		return go;
	}

	public static T AddWidget<T>(GameObject go) where T : UIWidget
	{
		GameObject child = AddChild(go, null);
		child.name = typeof(T).Name;
		return child.AddComponent<T>();
	}
}
