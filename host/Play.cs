using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using UnityEngine;

namespace Host
{
	// The start: settings, the scene table, the frame loop and the typed commands (click, type, key, show, wait, scene).
	public static class Play
	{
		public const int FPS = 60;

		// Points the client at the stand-in servers and loads the first scene.
		public static void Start(string szWeb, string szFbUser = null, string szPlatform = null)
		{
			if (szWeb != null) gPTBuffer.ConfigURL = szWeb.TrimEnd('/') + "/";
			FB.StandInUserId = szFbUser;
			if (szPlatform != null) Application.platform = Enum.Parse<RuntimePlatform>(szPlatform, true);
			Stage.SceneLoader = Scenes.Load;
			Application.LoadLevel("SCScreenSet");
			Stage.Frame();
		}

		// Runs frames until the predicate holds or the time is up; true if it held.
		public static bool RunUntil(Func<bool> until, float seconds)
		{
			Stopwatch sw = Stopwatch.StartNew();
			while (sw.Elapsed.TotalSeconds < seconds && !Stage.QuitAsked)
			{
				if (until != null && until()) return true;
				Stage.Frame();
				Thread.Sleep(1000 / FPS);
			}
			return until != null && until();
		}

		// Runs one typed command; returns what it prints.
		public static string Exec(string line)
		{
			string[] w = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
			if (w.Length == 0) return "";
			try
			{
				switch (w[0])
				{
					case "scene": return Application.loadedLevelName;
					case "wait": RunUntil(null, float.Parse(w[1], System.Globalization.CultureInfo.InvariantCulture)); return "";
					case "key": Stage.PressKey(Enum.Parse<KeyCode>(w[1], true)); Stage.Frame(); return "";
					case "click":
						{
							int dot = w[1].LastIndexOf('.');
							MonoBehaviour s = Find(w[1].Substring(0, dot));
							s.gameObject.SendMessage(w[1].Substring(dot + 1), w.Length > 2 ? Arg(w[2]) : null, SendMessageOptions.DontRequireReceiver);
							return "";
						}
					case "type":
						{
							int dot = w[1].LastIndexOf('.');
							MonoBehaviour s = Find(w[1].Substring(0, dot));
							object o = Field(s, w[1].Substring(dot + 1)).GetValue(s);
							if (o is UISlider sl) sl.value = float.Parse(w[2], System.Globalization.CultureInfo.InvariantCulture);
							else if (o is UIPopupList p) p.value = w.Length > 2 ? w[2] : "";	// a popup's choice
							else ((UIInput)o).value = w.Length > 2 ? w[2] : "";
							return "";
						}
					case "show": return w[1].Contains('/') ? GameObject.Find(w[1]).GetComponent<UILabel>().text : Show(Find(w[1]));
					case "square": return Square(w[1]);
				}
				return "unknown command: " + w[0];
			}
			catch (Exception e) { return "error: " + e.Message; }
		}

		// "Name" or "Name[i]": the i-th live script of that class.
		static MonoBehaviour Find(string spec)
		{
			int i = 0, b = spec.IndexOf('[');
			if (b > 0) { i = int.Parse(spec.Substring(b + 1).TrimEnd(']')); spec = spec.Substring(0, b); }
			var l = Stage.Scripts(spec);
			if (i >= l.Count) throw new Exception("no " + spec + "[" + i + "] in scene " + Application.loadedLevelName);
			return l[i];
		}

		// a click's argument: "Script[i]" or "Script[i].field" gives that object (as a button passes itself), other text is passed as it is
		static object Arg(string spec)
		{
			int dot = spec.LastIndexOf('.');
			if (Stage.Scripts(spec.Split('.', '[')[0]).Count == 0) return spec;
			if (dot < 0) return Find(spec).gameObject;
			MonoBehaviour s = Find(spec.Substring(0, dot));
			object v = Field(s, spec.Substring(dot + 1)).GetValue(s);
			return v is Component c ? c.gameObject : v;
		}

		static FieldInfo Field(object o, string name)
		{
			for (Type t = o.GetType(); t != null; t = t.BaseType)
			{
				FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
				if (f != null) return f;
			}
			throw new Exception("no field " + name);
		}

		// The texts of a script's label and input fields by field name, then of the other labels under its object.
		static string Show(MonoBehaviour s)
		{
			StringBuilder sb = new StringBuilder();
			var seen = new System.Collections.Generic.HashSet<object>();
			for (Type t = s.GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object v = f.GetValue(s);
					object[] items = v is Array a ? a.Cast<object>().ToArray() : new[] { v };
					for (int i = 0; i < items.Length; i++)
					{
						string name = f.Name + (v is Array ? "[" + i + "]" : "");
						if (items[i] is UILabel l && l) { seen.Add(l); sb.AppendLine(name + ": " + l.text); }
						else if (items[i] is UIInput inp && inp) sb.AppendLine(name + ": " + inp.value);
					}
				}
			foreach (UILabel l in s.GetComponentsInChildren<UILabel>(true))
				if (!seen.Contains(l)) sb.AppendLine(l.gameObject.name + ": " + l.text);
			return sb.ToString().TrimEnd();
		}

		// "square e2" taps the top clickable board sprite resting on that square (a piece of mine, a move point), named as white sees the board
		static string Square(string sq)
		{
			int c = sq[0] - 'a', r = '8' - sq[1];
			if (GameMain.Instance.GetBoard().Get_MyTeam() == CPIECE.CO_TEAM.TEAM_BLACK) { c = 7 - c; r = 7 - r; }
			Point p = FUNCTION.Get_BoardPos(c, r);
			UISprite top = null;
			foreach (UISprite s in GameObject.Find("OJ_BOARD_OBJECTS").GetComponentsInChildren<UISprite>())
			{
				BoxCollider bc = s.GetComponent<BoxCollider>();
				Point q = FUNCTION.Get_SprPos(s);
				if (bc != null && bc.enabled && Math.Abs(q.x - p.x) < 16 && Math.Abs(q.y - p.y) < 16 && (top == null || s.depth > top.depth)) top = s;
			}
			if (top == null) return "nothing to press on " + sq;
			top.gameObject.SendMessage("OnClick", null, SendMessageOptions.DontRequireReceiver);
			return "";
		}

		// dotnet run --project host -- --web http://127.0.0.1:PORT [--fb-user ID] [--platform Android]
		public static void Main(string[] args)
		{
			string Arg(string n) { int i = Array.IndexOf(args, n); return i >= 0 && i + 1 < args.Length ? args[i + 1] : null; }
			ConcurrentQueue<string> lines = new ConcurrentQueue<string>();
			new Thread(() => { string l; while ((l = Console.ReadLine()) != null) lines.Enqueue(l); }) { IsBackground = true }.Start();
			Start(Arg("--web"), Arg("--fb-user"), Arg("--platform"));
			while (!Stage.QuitAsked)
			{
				Stage.Frame();
				while (lines.TryDequeue(out string l)) { string o = Exec(l); if (o.Length > 0) Console.WriteLine(o); }
				Thread.Sleep(1000 / FPS);
			}
		}
	}
}
