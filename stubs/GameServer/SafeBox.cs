// Stand-in for the game's servers: the safe box (info messages 4111-4114 and its password pages), held in each account.
using System;

namespace StandIn
{
	public partial class Account
	{
		public string szSAFEPWD = "";			// none set yet
		public long nSAFEGOLD;				// as nGOLD, shown as /100
		public int nSAFECOUNT = SafeBox.nDAYCOUNT;	// transfers left today
		public DateTime dtSAFEDAY = DateTime.Today;
		public string szSAFESID = "";			// given by 4112 when the safe asks for its password, checked by 4113
	}

	public static class SafeBox
	{
		public const int nDAYCOUNT = 3;		// "You used it 3 times today"
		public const int nLEVELLIMIT = 1;	// as the NOTICEINFO's nSAFELVLIMIT
		// the preset amount buttons: deposit and withdraw 1,000 / 10,000 / 100,000 gold
		static readonly long[] PRESETS = { 100000, 1000000, 10000000 };

		public static void Add(InfoServer info, WebServer web, State st)
		{
			// 4111 -> 4112: 1 level limit, 2 no transfers left today, 100 no password yet (PANEL_SETBOXPASS), 0 password asked (PANEL_LOGINBOX)
			info.net.handlers[4111] = (s, b) =>
			{
				Account a = info.Check(s, b, 4111);
				if (a == null) return;
				ByteBuffer o = new ByteBuffer();
				lock (st)
				{
					Today(a);
					int nResult = a.nLEVEL < nLEVELLIMIT ? 1 : a.nSAFECOUNT <= 0 ? 2 : a.szSAFEPWD.Length == 0 ? 100 : 0;
					a.szSAFESID = nResult == 0 ? "B" + Guid.NewGuid().ToString("N").Substring(0, 16) : "";
					Gold(o, nResult, a);
					PKMAKER.make_String(o, a.szSAFESID);
				}
				PKMAKER.make_Long(o, PRESETS.Length * 2);
				foreach (string szType in new[] { "IN", "OUT" })
					foreach (long n in PRESETS)
						new stINFO_SAFEGOLDINFO { szTYPE = szType, szGOLDCODE = szType + n, nTRANSGOLD_H = State.Hi(n), nTRANSGOLD_L = State.Lo(n) }.get(o);
				s.Send(4112, o);
			};
			// 4113 -> 4114: "I" pocket to safe, "O" safe to pocket (0: all); 1 not the safe's session, 7 no transfers left, 4 more than held
			info.net.handlers[4113] = (s, b) =>
			{
				Account a = info.Check(s, b, 4113);
				if (a == null) return;
				PKMAKER.get_String(b);	// game code
				bool bIn = PKMAKER.get_String(b) == "I";
				string szSafeSID = PKMAKER.get_String(b);
				long n = (long)PKMAKER.get_Long(b) * 100000000 + PKMAKER.get_Long(b);
				ByteBuffer o = new ByteBuffer();
				lock (st)
				{
					Today(a);
					if (!bIn && n == 0) n = a.nSAFEGOLD;
					int nResult = a.szSAFESID.Length == 0 || szSafeSID != a.szSAFESID ? 1 : a.nSAFECOUNT <= 0 ? 7 : n <= 0 || n > (bIn ? a.nGOLD : a.nSAFEGOLD) ? 4 : 0;
					if (nResult == 0)
					{
						a.nGOLD -= bIn ? n : -n;
						a.nSAFEGOLD += bIn ? n : -n;
						a.nSAFECOUNT--;
					}
					Gold(o, nResult, a);
				}
				s.Send(4114, o);
			};

			// web pages: code|message, 0 done
			web.handlers["REQ_SETBOXPASS"] = (q, r) => Pwd(st, q["uid"], a => a.szSAFEPWD.Length > 0 ? "1|already set" : Set(a, q["upwd"]));
			web.handlers["REQ_LOGINBOX"] = (q, r) => Pwd(st, q["uid"], a => a.szSAFEPWD.Length > 0 && a.szSAFEPWD == q["upwd"] ? "0|OK" : "1|wrong password");
			web.handlers["REQ_CHANGEBOXPASS"] = (q, r) => Pwd(st, q["id"], a => a.szSAFEPWD.Length > 0 && a.szSAFEPWD == q["old"] ? Set(a, q["new"]) : "1|wrong password");
			// as REQ_FIND_PASSWORD: 0 sent to the e-mail, 1 no such id, 2 the e-mail does not match, 99 no safe password
			web.handlers["REQ_FINDBOXPASS"] = (q, r) => st.Find(q["id"]) == null ? "1|no such id"
				: Pwd(st, q["id"], a => a.szEMAIL != q["email"] ? "2|e-mail does not match" : a.szSAFEPWD.Length == 0 ? "99|no safe password" : "0|sent");
		}

		static void Today(Account a)
		{
			if (a.dtSAFEDAY == DateTime.Today) return;
			a.dtSAFEDAY = DateTime.Today;
			a.nSAFECOUNT = nDAYCOUNT;
		}

		static void Gold(ByteBuffer o, int nResult, Account a)
		{
			PKMAKER.make_Byte(o, nResult);
			PKMAKER.make_Long(o, a.nSAFECOUNT);
			PKMAKER.make_Long(o, State.Hi(a.nGOLD));
			PKMAKER.make_Long(o, State.Lo(a.nGOLD));
			PKMAKER.make_Long(o, State.Hi(a.nSAFEGOLD));
			PKMAKER.make_Long(o, State.Lo(a.nSAFEGOLD));
		}

		static string Set(Account a, string szPwd)
		{
			if (string.IsNullOrEmpty(szPwd)) return "2|empty password";
			a.szSAFEPWD = szPwd;
			return "0|OK";
		}

		static string Pwd(State st, string szID, Func<Account, string> f)
		{
			Account a = st.Find(szID);
			if (a == null) return "1|no such id";
			lock (st) return f(a);
		}
	}
}
