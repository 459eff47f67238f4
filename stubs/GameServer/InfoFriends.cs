// Stand-in for the game's info server: the friends scene's messages (friend list, message pages, accept/delete, blocks, search, case share).
using System;
using System.Collections.Generic;
using System.Linq;

namespace StandIn
{
	public partial class Account
	{
		public List<string> friends = new List<string>();						// in the order they became friends
		public Dictionary<string, bool> blocked = new Dictionary<string, bool>();	// blocked id -> was a friend
		public int nCURCH;														// the channel last checked into (4007)
	}

	public static class FriendsInfo
	{
		public const int PAGE = 10, CASEGOLD = 20000;	// messages per page; a case share's reward (shown /100)

		public static void Add(InfoServer info, GameServer game, State st)
		{
			Dictionary<int, PacketServer.Handler> h = info.net.handlers;
			void Send(Session s, int nID, Action<ByteBuffer> w) { ByteBuffer o = new ByteBuffer(); w(o); s.Send(nID, o); }
			void Str(ByteBuffer o, string v) => PKMAKER.make_String(o, v);
			void Byte(ByteBuffer o, int v) => PKMAKER.make_Byte(o, v);
			void Long(ByteBuffer o, int v) => PKMAKER.make_Long(o, v);
			string Nick(Account a) => a.szNICK.Length > 0 ? a.szNICK : a.szID;
			// online: a game-server session holds the account; its channel is the last check-in's or its room's
			bool Online(Account a) { lock (game.net.sessions) return game.net.sessions.Any(x => x.acc == a); }
			stINFO_FRIENDINFO Friend(Account f)
			{
				Room r;
				lock (game.lobby) r = game.lobby.rooms.FirstOrDefault(x => x.users.Contains(f));
				int nCh = r != null ? r.nCH : f.nCURCH;
				stINFO_CHANNELLIST c = Online(f) ? st.channels.FirstOrDefault(x => x.nCHNO == nCh) : null;
				return new stINFO_FRIENDINFO { stFRIENDPROFILE = Profile(f), stTYPE = new stINFO_FRIENDTYPE { nISONGAME = 1 },
					stCONNECTINFO = c == null ? new stINFO_CONNECTINFO { szLASTGAMECODE = "06", szLASTCONNECT = "Offline" }
						: new stINFO_CONNECTINFO { nISCONNECTED = 1, szLASTGAMECODE = "06", szCURGAMECODE = "06", szCURCHANNEL = c.szSERVERNAME, nCURCHNO = c.nCHNO,
							nCURROOMNO = r == null ? 0 : r.info.nNO + 1 } };
			}
			List<stINFO_MESSAGE> Box(Account a) { lock (st) return a.messages.Where(m => !a.blocked.ContainsKey(m.stFROMPROFILE.szID)).ToList(); }

			// 4040 S_INFO_FRIENDLISTREQ -> 4041
			h[4040] = (s, b) =>
			{
				Account a = info.Check(s, b, 4040);
				if (a == null) return;
				List<Account> l;
				lock (st) l = a.friends.Select(st.Find).Where(f => f != null).ToList();
				Send(s, 4041, o => { Long(o, l.Count); foreach (Account f in l) Friend(f).get(o); });
			};
			// 4046 S_INFO_MSGLISTREQ -> 4047: PAGE messages a page, newest first; senders this user blocked are left out.
			// The client asks for the next page on the same connection, so 4001 follows only the last page.
			Action<Session, int> end = info.net.afterEach;
			info.net.afterEach = (s, nID) => { if (nID == 4046 && s.tag is string t && t == "more") s.tag = null; else end(s, nID); };
			h[4046] = (s, b) =>
			{
				Account a = info.Check(s, b, 4046);
				if (a == null) return;
				int nPage = Math.Max(1, PKMAKER.get_Byte(b));
				List<stINFO_MESSAGE> l = Box(a);
				l.Reverse();
				List<stINFO_MESSAGE> part = l.Skip((nPage - 1) * PAGE).Take(PAGE).ToList();
				if (nPage * PAGE < l.Count) s.tag = "more";
				Send(s, 4047, o => { Byte(o, (l.Count + PAGE - 1) / PAGE); Byte(o, l.Count); Long(o, part.Count); foreach (stINFO_MESSAGE m in part) m.get(o); });
			};

			// 4073 S_INFO_SENDMESSAGE2: 2 accepts the request (4043, 4045 and the new friend 4044), 4 deletes (4045);
			// a user who blocked the sender, or a request between friends, is refused (4043); the rest goes on to the main home's handler
			PacketServer.Handler send = h[4073];
			h[4073] = (s, b) =>
			{
				int nPos = b[0]._nPos;
				Account a = info.Check(s, b, 4073);
				if (a == null) return;
				Account u = st.Find(PKMAKER.get_String(b));
				PKMAKER.get_String(b);
				int nType = PKMAKER.get_Byte(b);
				PKMAKER.get_ByteArray(b);
				int nH = PKMAKER.get_Long(b), nL = PKMAKER.get_Long(b);
				if (nType == 2 || nType == 4)
				{
					bool bFound;
					lock (st)
					{
						bFound = a.messages.RemoveAll(m => m.nHMSGIDX == nH && m.nLMSGIDX == nL) > 0;
						if (bFound && nType == 2 && u != null && !a.friends.Contains(u.szID)) { a.friends.Add(u.szID); u.friends.Add(a.szID); }
					}
					if (nType == 2 && u != null) Send(s, 4043, o => { Str(o, Nick(u)); Str(o, "You are friends with " + Nick(u) + " now."); });
					if (bFound) Send(s, 4045, o => { Long(o, nH); Long(o, nL); });
					if (nType == 2 && u != null) Send(s, 4044, o => Friend(u).get(o));
					return;
				}
				string szErr = "";
				lock (st)
					if (u != null && u.blocked.ContainsKey(a.szID)) szErr = Nick(u) + " does not take your messages.";
					else if (u != null && nType == 1 && (u.friends.Contains(a.szID) || u == a)) szErr = "You are friends with " + Nick(u) + " already.";
				if (szErr.Length > 0) { Send(s, 4043, o => { Str(o, Nick(u)); Str(o, szErr); }); return; }
				b[0]._nPos = nPos;
				send(s, b);
				lock (st) if (nType == 1 && u != null && u.messages.Count > 0 && u.messages[^1].szMSG.Length == 0) u.messages[^1].szMSG = Nick(a) + " asks to be your friend.";
			};

			// 4048 S_INFO_BLOCKLISTREQ -> 4049
			h[4048] = (s, b) =>
			{
				Account a = info.Check(s, b, 4048);
				if (a == null) return;
				List<stINFO_BLOCKFRIEND> l;
				lock (st) l = a.blocked.Where(x => st.Find(x.Key) != null).Select(x => Block(st.Find(x.Key), x.Value)).ToList();
				Send(s, 4049, o => { Long(o, l.Count); foreach (stINFO_BLOCKFRIEND x in l) x.get(o); });
			};
			// 4050 S_INFO_BLOCKFRIEND -> 4051: type 0 blocks (and ends the friendship), 1 unblocks (and gives back the friendship it ended)
			h[4050] = (s, b) =>
			{
				Account a = info.Check(s, b, 4050);
				if (a == null) return;
				PKMAKER.get_Byte(b);
				stINFO_BLOCKFRIEND x = new stINFO_BLOCKFRIEND();
				x.set(b);
				int nType = PKMAKER.get_Byte(b);
				Account u = st.Find(x.stPROFILE.szID);
				string szMsg;
				lock (st)
				{
					if (u == null || u == a) szMsg = "";
					else if (nType == 0)
					{
						szMsg = a.blocked.ContainsKey(u.szID) ? "" : Nick(u) + " is blocked.";
						if (szMsg.Length > 0) { a.blocked[u.szID] = a.friends.Remove(u.szID); u.friends.Remove(a.szID); }
					}
					else
					{
						szMsg = a.blocked.Remove(u.szID, out bool bFriend) ? Nick(u) + " is unblocked." : "";
						if (bFriend) { a.friends.Add(u.szID); u.friends.Add(a.szID); }
					}
				}
				if (u != null) x.stPROFILE = Profile(u);
				Send(s, 4051, o => { Byte(o, nType); Byte(o, szMsg.Length > 0 ? 1 : 0); Str(o, szMsg.Length > 0 ? szMsg : "Nothing changed."); x.get(o); });
			};

			// 4052 S_INFO_FINDFRIEND -> 4053: users whose nickname holds the text
			h[4052] = (s, b) =>
			{
				Account a = info.Check(s, b, 4052);
				if (a == null) return;
				string szNick = PKMAKER.get_String(b).Trim();
				List<Account> l;
				lock (st) l = szNick.Length == 0 ? new List<Account>() : st.accounts.Values.Where(x => x != a && x.szNICK.IndexOf(szNick, StringComparison.OrdinalIgnoreCase) >= 0).OrderBy(x => x.szNICK).Take(20).ToList();
				Send(s, 4053, o => { Byte(o, l.Count); Str(o, l.Count > 0 ? "" : "No user is called " + szNick + "."); Long(o, l.Count); foreach (Account x in l) Profile(x).get(o);
					new stINFO_FRIENDTYPE().get(o); });
			};

			// 4007 S_INFO_CHECKINCHANNEL: the main home's handler; the channel is kept for the friends list
			PacketServer.Handler checkIn = h[4007];
			h[4007] = (s, b) =>
			{
				int nPos = b[0]._nPos;
				Account a = info.Check(s, b, 4007);
				if (a == null) return;
				PKMAKER.get_String(b);
				int nCh = PKMAKER.get_Long(b);
				if (st.channels.Any(c => c.nCHNO == nCh)) a.nCURCH = nCh;
				b[0]._nPos = nPos;
				checkIn(s, b);
			};

			// 4106 S_INFO_FBCASESHAREINFOREQ -> 4107: the case code and the text of a shareable message (type 6)
			h[4106] = (s, b) =>
			{
				Account a = info.Check(s, b, 4106);
				if (a == null) return;
				stINFO_MESSAGE m = Shared(st, a, b);
				if (m == null) { info.ReqErr(s, 4106, 23, "That message is gone."); return; }
				Send(s, 4107, o => { Str(o, "C" + m.nLMSGIDX); Str(o, m.szMSG); });
			};
			// 4108 S_INFO_FBCASESHAREREWARD -> 4109: the reward for a posted share, once (the message goes)
			h[4108] = (s, b) =>
			{
				Account a = info.Check(s, b, 4108);
				if (a == null) return;
				stINFO_MESSAGE m = Shared(st, a, b);
				lock (st) if (m != null && a.messages.Remove(m)) a.nGOLD += CASEGOLD;
				Send(s, 4109, o => Str(o, m != null ? "You got " + (CASEGOLD / 100) + " gold for sharing." : "That share was rewarded already."));
			};
		}

		// the type-6 message named by szGAMECODE, nMSGIDX_H, nMSGIDX_L
		static stINFO_MESSAGE Shared(State st, Account a, ByteBuffer[] b)
		{
			PKMAKER.get_String(b);
			int nH = PKMAKER.get_Long(b), nL = PKMAKER.get_Long(b);
			lock (st) return a.messages.FirstOrDefault(m => m.nMSGTYPE == 6 && m.nHMSGIDX == nH && m.nLMSGIDX == nL);
		}

		public static stINFO_LISTPROFILE Profile(Account a)
		{
			return new stINFO_LISTPROFILE { szID = a.szID, szNICK = a.szNICK, szPHOTO = a.szPHOTO, nSEX = a.nSEX, nAUTHPHONE = a.nPHONEAUTH };
		}

		static stINFO_BLOCKFRIEND Block(Account u, bool bFriend)
		{
			return new stINFO_BLOCKFRIEND { stPROFILE = Profile(u), stFRIENDTYPE = new stINFO_FRIENDTYPE { nISONGAME = bFriend ? 1 : 0 } };
		}
	}
}
