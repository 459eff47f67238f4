// Stand-in for the game's info server: the main home scene's messages (main info, nickname, channels, ranking, profiles,
// likes, messages, gold gifts, gold box, free gold, my page, account link, phone, address book, reconnection, invites).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace StandIn
{
	public partial class Account
	{
		public int nCHARGECNT = 10, nPHONEAUTH, nSYNCADDRESS, nUNFINISHEDCH, nFBINVITES, nGAME, nWIN, nLOSE;
		public DateTime tCharge = DateTime.MinValue;
		public string szPHONE = "", szAUTHNUM = "", szPARTNERID = "", szSTATUS = "";
		public HashSet<string> likedBy = new HashSet<string>(), goldSentTo = new HashSet<string>();
		public List<stINFO_GOLDBOXMSG> goldbox = new List<stINFO_GOLDBOXMSG>();
		public List<stINFO_MESSAGE> messages = new List<stINFO_MESSAGE>();
		public List<string> phonebook = new List<string>();
	}

	public partial class State
	{
		public const int FREEGOLD = 50000, SENDGOLD = 10000, FREEWAIT = 300;	// raw amounts (shown /100); seconds between free gold
		public string szEventURL = "";	// the daily event page pushed on the activity check (none when empty)
		public int nMsgIdx;

		// a gift into the receiver's gold box
		public void Gift(Account from, Account to, long nGold, string szMsg)
		{
			lock (this) to.goldbox.Add(new stINFO_GOLDBOXMSG { nHMSGIDX = 0, nLMSGIDX = ++nMsgIdx, szFROMID = from.szID, szFROMNICK = from.szNICK,
				nFROMSEX = from.nSEX, szPHOTO = from.szPHOTO, szMSG = szMsg, nRECGOLD = (int)nGold });
		}

		// a like of a user, one per liker (the main home's and the game room's)
		public bool Like(Account from, Account to)
		{
			lock (this) return to != null && to != from && to.likedBy.Add(from.szID);
		}

		// a message (0 text, 1 friend request, 5 gold request) into the receiver's box
		public void Message(Account a, Account u, int nType, string szMsg)
		{
			lock (this) u.messages.Add(new stINFO_MESSAGE { stFROMPROFILE = new stINFO_LISTPROFILE { szID = a.szID, szNICK = a.szNICK, szPHOTO = a.szPHOTO, nSEX = a.nSEX, nAUTHPHONE = a.nPHONEAUTH },
				szDATE = DateTime.Now.ToString("yyyy-MM-dd HH:mm"), nLMSGIDX = ++nMsgIdx, nMSGTYPE = nType, szMSG = szMsg });
		}
	}

	public static class MainHomeInfo
	{
		public static void Add(InfoServer info, State st)
		{
			Dictionary<int, PacketServer.Handler> h = info.net.handlers;
			info.noEnd.UnionWith(new[] { 4062, 4024, 4026 });	// the set-nick and address-book answers close the socket on the client
			info.lateEnd.Add(4068);	// a confirmed phone goes on with the gift take that waited for it
			// answers with the id and the fields written by w
			void Send(Session s, int nID, Action<ByteBuffer> w) { ByteBuffer o = new ByteBuffer(); w(o); s.Send(nID, o); }
			void Str(ByteBuffer o, string v) => PKMAKER.make_String(o, v);
			void Byte(ByteBuffer o, int v) => PKMAKER.make_Byte(o, v);
			void Long(ByteBuffer o, int v) => PKMAKER.make_Long(o, v);
			string Nick(Account a) => a.szNICK.Length > 0 ? a.szNICK : a.szID;
			// pushes the new money (R_INFO_REFRESHMINIUSERINFO)
			void Money(Session s, Account a) => Send(s, 4035, o => InfoServer.MiniProfile(a).get(o));

			// 4010 S_INFO_MAININFOREQ -> 4011
			h[4010] = (s, b) => { Account a = info.Check(s, b, 4010); if (a != null) Send(s, 4011, o => Main(st, a, o)); };
			// 4013 S_INFO_RANKINFOREQ -> 4014
			h[4013] = (s, b) => { Account a = info.Check(s, b, 4013); if (a != null) Send(s, 4014, o => Ranks(st, a, o)); };
			// 4015 S_INFO_CHANNELLISTREQ -> 4009
			h[4015] = (s, b) => { if (info.Check(s, b, 4015) != null) Send(s, 4009, o => { Long(o, st.channels.Count); foreach (var c in st.channels) c.get(o); Long(o, 0); }); };

			// 4062 S_INFO_SETNICKNAME -> 4063: 3 to 10 characters, not taken
			h[4062] = (s, b) =>
			{
				Account a = info.Check(s, b, 4062);
				if (a == null) return;
				string szNick = PKMAKER.get_String(b).Trim();
				int nSex = PKMAKER.get_Byte(b);
				lock (st)
				{
					string szErr = szNick.Length < 3 || szNick.Length > 10 ? "A nickname has 3 to 10 characters."
						: st.accounts.Values.Any(x => x != a && x.szNICK.Equals(szNick, StringComparison.OrdinalIgnoreCase)) ? "That nickname is taken." : "";
					if (szErr.Length > 0) { info.ReqErr(s, 4062, 1, szErr); s.Send(4001); return; }	// only a set nickname closes on the client
					a.szNICK = szNick;
					a.nSEX = nSex - 1;
				}
				Send(s, 4063, o => { Byte(o, 1); Str(o, "Nickname set."); Str(o, szNick); Byte(o, nSex); });
			};

			// 4007 S_INFO_CHECKINCHANNEL -> 4008: refused when the channel is full or above the user's level
			h[4007] = (s, b) =>
			{
				Account a = info.Check(s, b, 4007);
				if (a == null) return;
				PKMAKER.get_String(b);
				CheckIn(s, a, PKMAKER.get_Long(b));
			};
			void CheckIn(Session s, Account a, int nCh)
			{
				stINFO_CHANNELLIST c = st.channels.FirstOrDefault(x => x.nCHNO == nCh);
				string szErr = c == null || c.nENTRY == 0 ? "That server is closed." : c.nCURUSER >= c.nMAXUSER ? "That server is full."
					: a.nLEVEL < c.nCHLV ? "Your level is too low for that server." : "";
				Send(s, 4008, o => { Byte(o, szErr.Length == 0 ? 1 : 0); Str(o, "127.0.0.1"); Long(o, c == null ? 0 : c.nPORT); Long(o, nCh); Str(o, szErr); });
			}

			// 4054 S_INFO_USERINFOREQ -> 4055
			h[4054] = (s, b) =>
			{
				Account a = info.Check(s, b, 4054);
				if (a == null) return;
				Account u = st.Find(PKMAKER.get_String(b));
				if (u == null) { info.ReqErr(s, 4054, 23, "No such user."); return; }
				Send(s, 4055, o => { UserInfo(a, u).get(o); new stINFO_USERINFOEXT().get(o); });
			};
			// 4064 S_INFO_SENDUSERLIKE -> 4065: one like per user
			h[4064] = (s, b) =>
			{
				Account a = info.Check(s, b, 4064);
				if (a == null) return;
				Account u = st.Find(PKMAKER.get_String(b));
				bool bOk = st.Like(a, u);
				Send(s, 4065, o => { Byte(o, bOk ? 1 : 0); Str(o, bOk ? "You like " + Nick(u) + "." : "You cannot like this user again."); Str(o, u == null ? "" : Nick(u)); });
			};
			// 4073 S_INFO_SENDMESSAGE2 -> 4043: the message (0 text, 1 friend request, 5 gold request) waits in the receiver's box
			h[4073] = (s, b) =>
			{
				Account a = info.Check(s, b, 4073);
				if (a == null) return;
				Account u = st.Find(PKMAKER.get_String(b));
				PKMAKER.get_String(b);
				int nType = PKMAKER.get_Byte(b);
				string szMsg = Encoding.UTF8.GetString(PKMAKER.get_ByteArray(b));
				if (u == null) { info.ReqErr(s, 4073, 23, "No such user."); return; }
				st.Message(a, u, nType, szMsg);
				Send(s, 4043, o => { Str(o, Nick(u)); Str(o, (nType == 1 ? "Friend request sent to " : nType == 5 ? "Gold request sent to " : "Message sent to ") + Nick(u) + "."); });
			};

			// 4005 S_INFO_SENDGOLDREQ -> 4006: SENDGOLD to a ranked user's gold box, once per user
			h[4005] = (s, b) =>
			{
				Account a = info.Check(s, b, 4005);
				if (a == null) return;
				Account u = st.Find(PKMAKER.get_String(b));
				string szErr;
				lock (st)
				{
					szErr = u == null || u == a ? "No such user." : a.goldSentTo.Contains(u.szID) ? "You already sent gold to " + Nick(u) + "."
						: a.nGOLD < State.SENDGOLD ? "Not enough gold." : "";
					if (szErr.Length == 0) { a.nGOLD -= State.SENDGOLD; a.goldSentTo.Add(u.szID); st.Gift(a, u, State.SENDGOLD, "A gift from the ranking"); }
				}
				Send(s, 4006, o => { Byte(o, szErr.Length == 0 ? 1 : 0); Str(o, u == null ? "" : Nick(u)); Str(o, szErr.Length == 0 ? "You sent gold to " + Nick(u) + "." : szErr); Long(o, szErr.Length == 0 ? State.SENDGOLD : 0); });
				if (szErr.Length == 0) Money(s, a);
			};
			// 4104 S_INFO_USERGOLDGIFTREQ -> 4105: the chosen amount to the user's gold box
			h[4104] = (s, b) =>
			{
				Account a = info.Check(s, b, 4104);
				if (a == null) return;
				PKMAKER.get_String(b);
				Account u = st.Find(PKMAKER.get_String(b));
				int nH = PKMAKER.get_Long(b), nL = PKMAKER.get_Long(b);
				long nGold = (long)nH * 100000000 + nL;
				string szErr;
				lock (st)
				{
					szErr = u == null || u == a ? "No such user." : nGold <= 0 || nGold > a.nGOLD ? "Not enough gold." : "";
					if (szErr.Length == 0) { a.nGOLD -= nGold; st.Gift(a, u, nGold, "A gold gift"); }
				}
				Send(s, 4105, o => { Byte(o, szErr.Length == 0 ? 1 : 0); Str(o, u == null ? "" : Nick(u)); Str(o, szErr.Length == 0 ? "You gave " + (nGold / 100).ToString("N0") + " gold to " + Nick(u) + "." : szErr); Long(o, nH); Long(o, nL); });
				if (szErr.Length == 0) Money(s, a);
			};

			// 4056 S_INFO_GOLDBOXREQ -> 4057
			h[4056] = (s, b) => { Account a = info.Check(s, b, 4056); if (a != null) Send(s, 4057, o => GoldBox(a, o)); };
			// 4058 S_INFO_GOLDBOXRECREQ -> 4059 (+ the emptied box after taking all) + the new money
			h[4058] = (s, b) =>
			{
				Account a = info.Check(s, b, 4058);
				if (a == null) return;
				int nH = PKMAKER.get_Long(b), nL = PKMAKER.get_Long(b), nAll = PKMAKER.get_Byte(b);
				long nGold;
				lock (st)
				{
					List<stINFO_GOLDBOXMSG> l = a.goldbox.Where(g => nAll == 1 || (g.nHMSGIDX == nH && g.nLMSGIDX == nL)).ToList();
					nGold = l.Sum(g => (long)g.nRECGOLD);
					a.nGOLD += nGold;
					a.goldbox.RemoveAll(l.Contains);
					if (l.Count == 0) nGold = -1;
				}
				Send(s, 4059, o => { Byte(o, nGold >= 0 ? 1 : 0); Str(o, nGold >= 0 ? "You took " + (nGold / 100).ToString("N0") + " gold." : "Nothing to take."); Long(o, nH); Long(o, nL); Byte(o, nAll); });
				if (nGold < 0) return;
				if (nAll == 1) Send(s, 4057, o => GoldBox(a, o));
				Money(s, a);
			};
			// 4060 S_INFO_FREECHARGEREQ -> 4061: FREEGOLD, nCHARGECNT times, FREEWAIT seconds apart
			h[4060] = (s, b) =>
			{
				Account a = info.Check(s, b, 4060);
				if (a == null) return;
				int nWait;
				bool bOk;
				lock (st)
				{
					nWait = Wait(a);
					bOk = a.nCHARGECNT > 0 && nWait == 0;
					if (bOk) { a.nGOLD += State.FREEGOLD; a.nCHARGECNT--; a.tCharge = DateTime.Now; }
				}
				Send(s, 4061, o => { Byte(o, bOk ? 1 : 0); Long(o, a.nCHARGECNT); Str(o, bOk ? "You got " + (State.FREEGOLD / 100) + " free gold." : a.nCHARGECNT == 0 ? "No free gold left today." : "Wait " + nWait + " seconds."); });
				if (bOk) Money(s, a);
			};
			// 4016 S_INFO_MYPAGEREQ -> 4017
			h[4016] = (s, b) =>
			{
				Account a = info.Check(s, b, 4016);
				if (a != null) Send(s, 4017, o => { UserInfo(a, a).get(o); InfoServer.Level(a).get(o); Option(a).get(o); MyInfoPages.Photo(a).get(o); });
			};
			// 4022 S_INFO_INTERWORK -> 4023: provide code 0 links the partner account that REQ_ACCOUNT_CHECK found, 1 a Facebook id
			h[4022] = (s, b) =>
			{
				Account a = info.Check(s, b, 4022);
				if (a == null) return;
				int nCode = PKMAKER.get_Byte(b);
				string szPID = PKMAKER.get_String(b), szPPW = PKMAKER.get_String(b);
				Account p = st.Find(szPID);
				if (nCode == 0 ? p == null || p == a || p.szPWD != szPPW : szPID.Length == 0) { info.ReqErr(s, 4022, 23, "The account to link was not found."); return; }
				lock (st) { if (nCode == 0) a.szPARTNERID = p.szID; else a.szFBID = szPID; }
				Send(s, 4023, o => { Str(o, "Your account is linked to " + szPID + "."); InfoServer.MiniProfile(a).get(o); Option(a).get(o); });
			};

			// 4066 S_INFO_REQAUTHPHONEREADY -> 4067: the code goes to the phone by SMS (here: the console)
			h[4066] = (s, b) =>
			{
				Account a = info.Check(s, b, 4066);
				if (a == null) return;
				string szPhone = PKMAKER.get_String(b), szCode = PKMAKER.get_String(b);
				bool bOk = szPhone.Length >= 9 && szPhone.All(char.IsDigit) && szCode.Length > 0;
				if (bOk) lock (st) { a.szPHONE = szPhone; a.szAUTHNUM = szCode; }
				if (bOk) Console.WriteLine("SMS to " + szPhone + ": your code is " + szCode);
				Send(s, 4067, o => { Byte(o, bOk ? 1 : 0); Str(o, bOk ? "The code was sent to " + szPhone + "." : "Enter a phone number of 9 or more digits."); Str(o, bOk ? szCode : ""); });
			};
			// 4068 S_INFO_REQAUTHPHONE -> 4069
			h[4068] = (s, b) =>
			{
				Account a = info.Check(s, b, 4068);
				if (a == null) return;
				string szCode = PKMAKER.get_String(b);
				bool bOk;
				lock (st) { bOk = a.szAUTHNUM.Length > 0 && a.szAUTHNUM == szCode; if (bOk) { a.nPHONEAUTH = 1; a.szAUTHNUM = ""; } }
				Send(s, 4069, o => { Byte(o, bOk ? 1 : 0); Str(o, bOk ? "Your phone number is confirmed." : "The code is wrong."); InfoServer.MiniProfile(a).get(o); });
			};

			// 4024 S_INFO_SYNCADDRESSREADY -> 4025, then 4026 blocks; 4027 when the last block (or none) is in
			h[4024] = (s, b) =>
			{
				Account a = info.Check(s, b, 4024);
				if (a == null) return;
				int nCnt = PKMAKER.get_Byte(b);
				s.tag = nCnt;
				Send(s, 4025, o => Byte(o, nCnt));
				if (nCnt == 0) SyncOk(s, a, 0);
			};
			h[4026] = (s, b) =>
			{
				Account a = info.Check(s, b, 4026);
				if (a == null) return;
				int nNum = PKMAKER.get_Byte(b);
				string szData = Encoding.UTF8.GetString(PKMAKER.get_ByteArray(b));
				lock (st) a.phonebook.AddRange(szData.Split(',', StringSplitOptions.RemoveEmptyEntries));
				if (s.tag is int n && nNum + 1 >= n) SyncOk(s, a, n);
			};
			void SyncOk(Session s, Account a, int nCnt)
			{
				lock (st) a.nSYNCADDRESS = 1;
				Send(s, 4027, o => { Str(o, "Your address book is linked."); Byte(o, nCnt); Option(a).get(o); });
			}
			// 4078 S_INFO_ACTIVITYCHECK -> 4079 when a game was left unfinished; the daily event page 4110 when one is set
			h[4078] = (s, b) =>
			{
				Account a = info.Check(s, b, 4078);
				if (a == null) return;
				if (st.szEventURL.Length > 0) Send(s, 4110, o => { Str(o, "06"); Str(o, st.szEventURL); });
				stINFO_CHANNELLIST c = st.channels.FirstOrDefault(x => x.nCHNO == a.nUNFINISHEDCH);
				if (c != null) Send(s, 4079, o => { Long(o, 0); Long(o, State.SENDGOLD); Str(o, "127.0.0.1"); Long(o, c.nPORT); Long(o, c.nCHNO);
					Str(o, "Your game on " + c.szSERVERNAME + " is not finished. Go back to it?"); });
			};
			// 4080 S_INFO_RECONNECTIONGAME: a channel goes back to the game (4008); 0 gives it up for the penalty
			h[4080] = (s, b) =>
			{
				Account a = info.Check(s, b, 4080);
				if (a == null) return;
				PKMAKER.get_String(b);
				int nCh = PKMAKER.get_Long(b);
				lock (st) { if (nCh == 0 && a.nUNFINISHEDCH != 0) a.nGOLD = Math.Max(0, a.nGOLD - State.SENDGOLD); a.nUNFINISHEDCH = 0; }
				if (nCh != 0) CheckIn(s, a, nCh);
			};

			// 4101 S_INFO_FBINVITEINFO -> 4102: the reward steps by invite count (counted by REQ_FBINVITE_REWARD_MOBILE); 4103 S_INFO_FBINVITECOUNT needs no answer
			h[4101] = (s, b) =>
			{
				Account a = info.Check(s, b, 4101);
				if (a == null) return;
				Send(s, 4102, o => { Long(o, 3); foreach (int n in new[] { 5, 10, 20 }) new stINFO_FBINVITEDATA { nINVITECOUNT = n, nRECEIVEGOLD = n * 1000, nISGET = a.nFBINVITES >= n ? 1 : 0 }.get(o); Str(o, ""); });
			};
			h[4103] = (s, b) => info.Check(s, b, 4103);
		}

		// the main home's web endpoints
		public static void AddPages(WebServer w, State st)
		{
			w.handlers["REQ_GET_CONTRYCODE"] = (q, r) => st.szCOUNTRY;
			// code|nick of a partner account (0 found, 1 not)
			w.handlers["REQ_ACCOUNT_CHECK"] = (q, r) => { Account p = st.Find(q["userid"]); return p != null && p.szPWD == q["passwd"] ? "0|" + (p.szNICK.Length > 0 ? p.szNICK : p.szID) : "1|"; };
			// counts the invited ids; 1 (a bare answer) when some were counted
			w.raw.Add("REQ_FBINVITE_REWARD_MOBILE");
			w.handlers["REQ_FBINVITE_REWARD_MOBILE"] = (q, r) =>
			{
				Account a = st.Find(q["userid"]);
				int n = (q["ids"] ?? "").Split(',', StringSplitOptions.RemoveEmptyEntries).Length;
				if (a == null || n == 0) return "0";
				lock (st) a.nFBINVITES += n;
				return "1";
			};
		}

		static int Wait(Account a) { return Math.Max(0, State.FREEWAIT - (int)(DateTime.Now - a.tCharge).TotalSeconds); }

		public static stINFO_USEROPTION Option(Account a)
		{
			return new stINFO_USEROPTION { nRECMSG = a.nRECMSG, nRECINVITEFRIEND = a.nRECINVITE, szSTATUSMSG = a.szSTATUS, nISCONFIRMPHONNUM = a.nPHONEAUTH,
				nISINTEGONGAMEID = a.szPARTNERID.Length > 0 ? 1 : 0, nISSYNCADDRESS = a.nSYNCADDRESS };
		}

		static stINFO_USERINFO UserInfo(Account me, Account u)
		{
			return new stINFO_USERINFO
			{
				stPROFILE = new stINFO_PROFILEINFO { szID = u.szID, szNICK = u.szNICK, nSEX = u.nSEX, nCARDLV = u.nLEVEL, szPHOTO = u.szPHOTO,
					nHGOLD = State.Hi(u.nGOLD), nLGOLD = State.Lo(u.nGOLD), szSTATUSMSG = u.szSTATUS, nLIKECNT = u.likedBy.Count, nAUTHPHONE = u.nPHONEAUTH },
				stRECORD = new stINFO_USERRECORD { nGAMECNT = u.nGAME, nWIN = u.nWIN, nLOSE = u.nLOSE, nMAXHGOLD = State.Hi(u.nGOLD), nMAXLGOLD = State.Lo(u.nGOLD) },
				nISFRIEND = (me.friends.Contains(u.szID) ? 1 : 0) + (u.likedBy.Contains(me.szID) ? 10 : 0)
			};
		}

		static void GoldBox(Account a, ByteBuffer o)
		{
			lock (a) { PKMAKER.make_Long(o, a.goldbox.Count); foreach (stINFO_GOLDBOXMSG g in a.goldbox) g.get(o); }
		}

		static void Ranks(State st, Account a, ByteBuffer o)
		{
			List<Account> rank = st.Ranking();
			PKMAKER.make_Long(o, rank.Count);
			for (int i = 0; i < rank.Count; i++)
			{
				bool bSend = rank[i] != a && !a.goldSentTo.Contains(rank[i].szID);
				new stINFO_RANKINFO { szID = rank[i].szID, szNICK = rank[i].szNICK, nSEX = rank[i].nSEX, szPHOTO = rank[i].szPHOTO, nHGOLD = State.Hi(rank[i].nGOLD),
					nLGOLD = State.Lo(rank[i].nGOLD), nGOLDRANK = i + 1, nISSENDGOLD = bSend ? 1 : 0, nSENDGOLD = bSend ? State.SENDGOLD : 0, nISPHONEAUTH = rank[i].nPHONEAUTH }.get(o);
			}
		}

		// R_INFO_CONNECTREQ (4003) and R_INFO_MAININFOREQ (4011): profile, level, option, ranking, channels, gold box, notices
		public static void Main(State st, Account a, ByteBuffer o)
		{
			InfoServer.MiniProfile(a).get(o);
			InfoServer.Level(a).get(o);
			Option(a).get(o);
			Ranks(st, a, o);
			PKMAKER.make_Long(o, st.channels.Count);
			foreach (stINFO_CHANNELLIST c in st.channels) c.get(o);
			GoldBox(a, o);
			new stINFO_NOTICEINFO { nCHARGECNT = a.nCHARGECNT, nCHARGETIME = Wait(a), nNEWMSGCNT = a.messages.Count, szUSERIP = "127.0.0.1",
				nACCOUNTTYPE = a.szFBID.Length > 0 ? 1 : 0, nSHOPOPENIOS = 1, nSHOPOPENAND = 1, nUSERGIFTGOLD = 1, szFACEBOOKID = a.szFBID,
				stSELFGOLDGIFTINFO = new stINFO_SELFGOLDGIFTINFO { nTIMELIMIT = 10, nAMOUNTLIMIT = 10000, szITEMARRAY = "10000,50000,100000" },
				nGOLDGIFTLVLIMIT = 1, nSAFELVLIMIT = SafeBox.nLEVELLIMIT }.get(o);
			PKMAKER.make_Long(o, 0);	// extended channel list (GAMECODE 35 only)
		}
	}
}
