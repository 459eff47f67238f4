// Stand-in for the game's info server: the news scene's news and events, the option scene's version info and push setting.
using System.Collections.Generic;

namespace StandIn
{
	public partial class State
	{
		public List<stINFO_NEWS> news, events;				// null: the sample lists, made on the first request
		public string szLatestVersion = "S06.1.3.7";		// 4039 marks a new version when the client's differs
		public Dictionary<string, int> push = new Dictionary<string, int>();	// push on (1) / off (0) by account id
	}

	public static class InfoNewsOption
	{
		public static void Add(InfoServer info, State st)
		{
			info.net.handlers[4028] = (s, b) => { if (info.Check(s, b, 4028) != null) SendNews(s, 4029, st.news ??= Sample(st, "News", 3)); };
			info.net.handlers[4030] = (s, b) => { if (info.Check(s, b, 4030) != null) SendNews(s, 4031, st.events ??= Sample(st, "Event", 2)); };
			// 4038 S_INFO_VERSIONINFOREQ -> 4039 u8 nINDEX (1: a newer version is out)
			info.net.handlers[4038] = (s, b) =>
			{
				if (info.Check(s, b, 4038) == null) return;
				ByteBuffer o = new ByteBuffer();
				PKMAKER.make_Byte(o, PKMAKER.get_String(b) != st.szLatestVersion ? 1 : 0);
				s.Send(4039, o);
			};
			// 4071 S_INFO_SETPUSHMESSAGE (the game code before nLANG) -> 4072 {u8 success, u8 value, str8 message}; on needs a device id
			info.net.handlers[4071] = (s, b) =>
			{
				Account a = st.Find(PKMAKER.get_String(b));
				string szSID = PKMAKER.get_String(b);
				PKMAKER.get_String(b);
				s.nLANG = PKMAKER.get_Byte(b);
				PKMAKER.get_Byte(b);
				int nSet = PKMAKER.get_Byte(b);
				int nDevice = PKMAKER.get_ByteArray(b).Length;
				if (a == null || a.szSID.Length == 0 || a.szSID != szSID) { info.ReqErr(s, 4071, 2, "Login again, please."); return; }
				bool bOk = nSet == 0 || nDevice > 0;
				if (bOk) lock (st) st.push[a.szID] = nSet;
				ByteBuffer o = new ByteBuffer();
				PKMAKER.make_Byte(o, bOk ? 1 : 0);
				PKMAKER.make_Byte(o, nSet);
				PKMAKER.make_String(o, bOk ? "" : "No device registered for push.");
				s.Send(4072, o);
			};
		}

		static void SendNews(Session s, int nID, List<stINFO_NEWS> l)
		{
			ByteBuffer o = new ByteBuffer();
			lock (l)
			{
				PKMAKER.make_Long(o, l.Count);
				foreach (stINFO_NEWS n in l) n.get(o);
			}
			s.Send(nID, o);
		}

		// the first of each list has a picture; each links back to the web server
		static List<stINFO_NEWS> Sample(State st, string szKind, int nCount)
		{
			string szWeb = "http://127.0.0.1:" + st.nHttpPort + "/";
			List<stINFO_NEWS> l = new List<stINFO_NEWS>();
			for (int i = 1; i <= nCount; i++)
				l.Add(new stINFO_NEWS { nNEWSTYPE = szKind == "News" ? 0 : 1, nLNEWIDX = i, szNEWSTITLE = szKind + " " + i,
					szSTARTDATE = "2026-12-0" + i + " 10:00", szENDDATE = "2026-12-3" + (i % 2) + " 23:59", szNEWSCONTENT = szKind + " " + i + ": welcome to the chess portal.",
					szNEWSIMGURL = i == 1 ? szWeb + "REQ_DOWNLOAD_PHOTO/" + szKind.ToLower() + ".png" : "", szNEWSLINKURL = szWeb + szKind.ToUpper() + "?no=" + i });
			return l;
		}
	}
}
