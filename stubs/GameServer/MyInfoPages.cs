// Stand-in for the game's servers: the my-info scene's messages (options, photo info) and web endpoints (password, e-mail, photo upload, cash).
using System;
using System.IO;
using System.Text;

namespace StandIn
{
	public partial class Account
	{
		public int nRECMSG = 1, nRECINVITE = 1;
		public string szWAITPHOTO = "";	// an uploaded photo waiting for approval
		public byte[] photo;
		public long nCASH = 1500;
	}

	public static class MyInfoPages
	{
		// szPHOTO is the waiting photo while there is one (state 2), else the approved one
		public static stINFO_PHOTOINFO Photo(Account a)
		{
			return new stINFO_PHOTOINFO { szPHOTO = a.szWAITPHOTO.Length > 0 ? a.szWAITPHOTO : a.szPHOTO, nUSE = a.szPHOTO.Length > 0 ? 1 : 0, nWAITSTATE = a.szWAITPHOTO.Length > 0 ? 2 : 0 };
		}

		public static void Add(InfoServer info, State st)
		{
			// 4018 S_INFO_OPTIONCHANGE -> 4019
			info.net.handlers[4018] = (s, b) =>
			{
				Account a = info.Check(s, b, 4018);
				if (a == null) return;
				int nMsg = PKMAKER.get_Byte(b), nInvite = PKMAKER.get_Byte(b);
				string szStatus = PKMAKER.get_String(b);
				lock (st) { a.nRECMSG = nMsg; a.nRECINVITE = nInvite; a.szSTATUS = szStatus; }
				ByteBuffer o = new ByteBuffer();
				MainHomeInfo.Option(a).get(o);
				s.Send(4019, o);
			};
			// 4020 S_INFO_PHOTOINFOREQ -> 4021
			info.net.handlers[4020] = (s, b) =>
			{
				Account a = info.Check(s, b, 4020);
				if (a == null) return;
				ByteBuffer o = new ByteBuffer();
				Photo(a).get(o);
				s.Send(4021, o);
			};
		}

		public static void AddPages(WebServer w, State st)
		{
			// code|message, 0 changed
			w.handlers["REQ_CHANGE_PASS"] = (q, r) =>
			{
				Account a = st.Find(q["id"]);
				if (a == null || a.szPWD != q["old"]) return "1|The current password is wrong.";
				a.szPWD = q["new"] ?? "";
				return "0|Your password is changed.";
			};
			w.handlers["REQ_CHANGE_EMAIL"] = (q, r) =>
			{
				Account a = st.Find(q["id"]);
				if (a == null || a.szPWD != q["pw"]) return "1|The password is wrong.";
				a.szEMAIL = q["email"] ?? "";
				return "0|Your e-mail is changed to " + a.szEMAIL + ".";
			};
			// the cash balance of a logged-in user
			w.handlers["REQ_USER_ONCASH"] = (q, r) =>
			{
				Account a = st.Find(q["userid"]);
				return a != null && a.szSID.Length > 0 && a.szSID == q["sid"] ? a.nCASH.ToString() : "error";
			};
			// multipart POST, field fileupload = <id>.png: the photo waits for approval
			w.handlers["REQ_UPLOAD_PHOTO"] = (q, r) =>
			{
				MemoryStream m = new MemoryStream();
				r.InputStream.CopyTo(m);
				byte[] data = m.ToArray();
				string szBody = Encoding.Latin1.GetString(data), szBound = "--" + r.ContentType.Split("boundary=")[1].Trim('"');
				int nPart = szBody.IndexOf("fileupload"), nName = szBody.IndexOf("filename=", nPart);
				if (nPart < 0 || nName < 0) return null;
				string szFile = szBody.Substring(nName + 9, szBody.IndexOf("\r\n", nName) - nName - 9).Split(';')[0].Trim('"');
				int nStart = szBody.IndexOf("\r\n\r\n", nName) + 4, nEnd = szBody.IndexOf("\r\n" + szBound, nStart);
				Account a = st.Find(Path.GetFileNameWithoutExtension(szFile));
				if (a == null) return null;
				lock (st) { a.photo = data[nStart..nEnd]; a.szWAITPHOTO = szFile; }
				return "OK";
			};
		}
	}
}
