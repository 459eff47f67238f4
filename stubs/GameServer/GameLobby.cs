// Stand-in for the game server's lobby: login (1002), room list and changes, ante table, items, making and joining rooms, chat, invitations, admin pushes, ping.
using System;
using System.Collections.Generic;
using System.Linq;

namespace StandIn
{
	public class Room
	{
		public int nCH;
		public stGAMEROOMINFO info = new stGAMEROOMINFO();
		public List<Account> users = new List<Account>();	// the first two are seated, the rest watch
	}

	public class GameLobby
	{
		class Player { public Account acc; public int nCH; public Room room; }

		public PacketServer net;
		State st;
		Dictionary<Session, Player> players = new Dictionary<Session, Player>();
		public List<Room> rooms = new List<Room>();
		public string szNotice = "";	// shown after the login when set
		public bool bSilent;			// answers no ping
		public int nMaxRooms = 50;		// per channel
		public int nListChunk = 20;		// rooms per list packet: 1008 first, then 1009
		// stakes: 0, 100, 1,000 and 100,000 gold (money is gold * 100); min/max 1 = no limit
		public List<stANTE_INFO> antes = new List<stANTE_INFO>
		{
			new stANTE_INFO { nMIN_L = 1, nMAX_L = 1, nINDEX = 1 },
			new stANTE_INFO { nANTE_L = 10000, nMIN_L = 1, nMAX_L = 1, nINDEX = 2, nDEFAULT_ANTE = 1 },
			new stANTE_INFO { nANTE_L = 100000, nMIN_L = 1000000, nMAX_L = 1, nINDEX = 3 },
			new stANTE_INFO { nANTE_L = 10000000, nMIN_H = 10, nMAX_L = 1, nINDEX = 4 },
		};

		public GameLobby(State st, PacketServer net)
		{
			this.st = st;
			this.net = net;
			net.handlers[1002] = ConnectReq;
			net.handlers[1006] = (s, b) => { if (!bSilent) s.Send(1007); };
			net.handlers[1026] = (s, b) => { lock (this) if (players.TryGetValue(s, out Player p)) SendLobby(s, p.nCH); };
			net.handlers[1032] = ItemList;
			net.handlers[1010] = MakeRoom;
			net.handlers[1055] = MakeRoom;
			net.handlers[1501] = JoinRoom;
			net.handlers[1044] = Chat;
			net.handlers[1511] = (s, b) => { PKMAKER.get_Long(b); lock (this) if (players.TryGetValue(s, out Player p) && p.room != null) Invite(p.acc, p.room, PKMAKER.get_String(b)); };
			net.onClose += s =>
			{
				lock (this)
				{
					if (!players.Remove(s, out Player p)) return;
					if (p.room != null) Leave(p.acc, p.room);
					foreach (stINFO_CHANNELLIST c in st.channels) if (c.nCHNO == p.nCH) c.nCURUSER--;
				}
			};
		}

		// ADMIN?cmd=3002|3004|3006|3008&id=&msg= (3006/3008 to everyone when id is empty); cmd=1019&id=&gold= sets the money;
		// cmd=1003&msg= sets the notice of the next logins
		public void AddPages(WebServer w)
		{
			w.handlers["ADMIN"] = (q, r) =>
			{
				int nCmd = int.Parse(q["cmd"] ?? "0");
				if (nCmd == 1003) { szNotice = q["msg"] ?? ""; return "0"; }
				if (nCmd == 1019)
				{
					Account a = st.Find(q["id"]);
					if (a == null) return "no such id";
					a.nGOLD = long.Parse(q["gold"] ?? "0") * 100;
					UserInfo(a);
					return "0";
				}
				return Admin(nCmd, q["id"] ?? "", q["msg"] ?? "").ToString();
			};
		}

		// sends an admin message to a user (or to all); the number of users reached
		public int Admin(int nID, string szID, string szMsg)
		{
			ByteBuffer o = new ByteBuffer();
			PKMAKER.make_String(o, szMsg);
			lock (this)
			{
				List<Session> to = players.Where(p => szID.Length == 0 ? nID != 3002 : p.Value.acc.szID == szID.ToLower()).Select(p => p.Key).ToList();
				foreach (Session s in to) s.Send(nID, o);
				return to.Count;
			}
		}

		// 1019: a user's refreshed level and money
		public void UserInfo(Account a)
		{
			ByteBuffer o = new ByteBuffer();
			new stLOBBYUSERINFO { szID = a.szID, stLV = Level(a), nHPOINT = State.Hi(a.nGOLD), nLPOINT = State.Lo(a.nGOLD) }.get(o);
			lock (this) foreach (var p in players) if (p.Value.acc == a) p.Key.Send(1019, o);
		}

		static stLEVEL Level(Account a) { return new stLEVEL { nLEVEL = a.nLEVEL, nMAX_POINT_L = 1000 * a.nLEVEL }; }
		static stPHOTO_INFO Photo(Account a) { return new stPHOTO_INFO { nCONN = a.szFBID.Length > 0 ? 3 : 1, szPHOTO = a.szPHOTO }; }

		// 1002 S_CONNECTREQUEST -> 1003 (then the room list and the ante table), or 1004
		void ConnectReq(Session s, ByteBuffer[] b)
		{
			PKMAKER.get_Long(b);
			Account a = st.Find(PKMAKER.get_String(b));
			string szPWD = PKMAKER.get_String(b);
			int nCH = PKMAKER.get_Long(b);
			stINFO_CHANNELLIST ch = st.channels.FirstOrDefault(c => c.nCHNO == nCH);
			ByteBuffer o = new ByteBuffer();
			lock (this)
			{
				string szErr = a == null || ch == null ? "No such user or server." : a.szSID.Length == 0 || a.szSID != szPWD ? "Login again, please."
					: ch.nCURUSER >= ch.nMAXUSER ? "The server is full." : null;
				if (szErr != null)
				{
					PKMAKER.make_String(o, szErr);
					s.Send(1004, o);
					return;
				}
				bool bTwice = players.Values.Any(p => p.acc == a);	// one game login per account
				PKMAKER.make_String(o, a.szID);
				PKMAKER.make_Byte(o, ch.nCHLV);
				PKMAKER.make_String(o, "127.0.0.1");
				Level(a).get(o);
				Photo(a).get(o);
				PKMAKER.make_Byte(o, a.nSEX);
				PKMAKER.make_Long(o, State.Hi(a.nGOLD));
				PKMAKER.make_Long(o, State.Lo(a.nGOLD));
				for (int i = 0; i < 3; i++) PKMAKER.make_Long(o, 0);	// games, wins, losses
				PKMAKER.make_String(o, ch.szSERVERNAME);
				PKMAKER.make_Byte(o, szNotice.Length > 0 ? 1 : 0);
				PKMAKER.make_String(o, szNotice);
				PKMAKER.make_Byte(o, bTwice ? 1 : 0);
				for (int i = 0; i < 4; i++) PKMAKER.make_Byte(o, 0);	// admin, change pwd, update, nick set
				s.Send(1003, o);
				if (bTwice) return;
				s.acc = a;
				players[s] = new Player { acc = a, nCH = nCH };
				ch.nCURUSER = players.Values.Count(p => p.nCH == nCH);	// the server list's user count
				SendLobby(s, nCH);
			}
		}

		// 1008 (+1009 for each further chunk) and 1020 with nTYPE 0
		void SendLobby(Session s, int nCH)
		{
			List<Room> l = rooms.Where(r => r.nCH == nCH).ToList();
			for (int i = 0; i == 0 || i < l.Count; i += nListChunk)
			{
				ByteBuffer o = new ByteBuffer();
				List<Room> part = l.Skip(i).Take(nListChunk).ToList();
				PKMAKER.make_Long(o, part.Count);
				foreach (Room r in part) Info(r).get(o);
				s.Send(i == 0 ? 1008 : 1009, o);
			}
			SendAnte(s, 0);
		}

		void SendAnte(Session s, int nType)
		{
			ByteBuffer o = new ByteBuffer();
			PKMAKER.make_Byte(o, nType);
			PKMAKER.make_Long(o, antes.Count);
			foreach (stANTE_INFO a in antes) a.get(o);
			s.Send(1020, o);
		}

		// 1032 S_ITEMLISTREQUEST -> 1033, then 1020 with the request's type (1 opens the make-room dialog)
		void ItemList(Session s, ByteBuffer[] b)
		{
			PKMAKER.get_Long(b);
			int nType = PKMAKER.get_Byte(b);
			ByteBuffer o = new ByteBuffer();
			PKMAKER.make_Byte(o, nType);
			PKMAKER.make_String(o, s.acc == null ? "" : s.acc.szSID);
			PKMAKER.make_Long(o, 1);
			new stITEMLIST { nCODE = 1, nISUSE = 1, nITEMSEQ = 1, szITEMVALIDTIME = "2099-12-31" }.get(o);	// the room lock
			s.Send(1033, o);
			SendAnte(s, nType);
		}

		// the room's line in the lobby list: seated players' photos and sexes
		stGAMEROOMINFO Info(Room r)
		{
			stGAMEROOMINFO i = r.info;
			int n = r.users.Count;
			i.stPHOTO1 = n > 0 ? Photo(r.users[0]) : new stPHOTO_INFO();
			i.stPHOTO2 = n > 1 ? Photo(r.users[1]) : new stPHOTO_INFO();
			i.nSEX1 = n > 0 ? r.users[0].nSEX : 0;
			i.nSEX2 = n > 1 ? r.users[1].nSEX : 0;
			i.nCURCNT = Math.Min(n, 2);
			i.nCURVIEWPEOPLE = Math.Max(n - 2, 0);
			return i;
		}

		// the ante's money limits: 1 means none
		bool CanPay(Account a, long nAnte)
		{
			stANTE_INFO e = antes.FirstOrDefault(x => State.Hi(nAnte) == x.nANTE_H && State.Lo(nAnte) == x.nANTE_L);
			if (e == null) return false;
			long nMin = e.nMIN_H * 100000000L + e.nMIN_L, nMax = e.nMAX_H * 100000000L + e.nMAX_L;
			return (nMin == 1 || a.nGOLD >= nMin) && (nMax == 1 || a.nGOLD < nMax);
		}

		// a new room on a channel with its maker seated; null when the channel has no free room
		public Room NewRoom(Account a, int nCH, string szName, string szPWD, long nAnte, int nRule1 = 0, int nRule4 = 0, int nRule5 = 0)
		{
			lock (this)
			{
				if (rooms.Count(r => r.nCH == nCH) >= nMaxRooms) return null;
				int nNO = 0;
				while (rooms.Any(r => r.nCH == nCH && r.info.nNO == nNO)) nNO++;
				Room room = new Room { nCH = nCH };
				stGAMEROOMINFO i = room.info;
				i.nNO = nNO;
				i.szNAME = szName.Length > 0 ? szName : (a.szNICK.Length > 0 ? a.szNICK : a.szID);
				i.szPWD = szPWD;
				i.nOPEN = szPWD.Length > 0 ? 0 : 1;
				i.nMAXCNT = 2;
				i.nMAXVIEWPEOPLE = 3;
				i.nRULE1 = nRule1; i.nRULE4 = nRule4; i.nRULE5 = nRule5;
				i.nHIPANMONEY = State.Hi(nAnte); i.nLOPANMONEY = State.Lo(nAnte);
				room.users.Add(a);
				rooms.Add(room);
				Lobby(nCH, 1013, Info(room).get);
				return room;
			}
		}

		// a user takes a seat (or watches) in a room; the lobby sees the change
		public void Enter(Account a, Room r)
		{
			lock (this)
			{
				r.users.Add(a);
				Lobby(r.nCH, 1015, Info(r).get);
			}
		}

		// a user leaves a room; the last one out deletes it
		public void Leave(Account a, Room r)
		{
			lock (this)
			{
				r.users.Remove(a);
				foreach (Player p in players.Values) if (p.acc == a && p.room == r) p.room = null;
				if (r.users.Count > 0) { Lobby(r.nCH, 1015, Info(r).get); return; }
				rooms.Remove(r);
				Lobby(r.nCH, 1014, o => PKMAKER.make_Long(o, r.info.nNO));
			}
		}

		// for the room's messages: the room a connection sits in, or null
		public Room RoomOf(Session s)
		{
			lock (this) return players.TryGetValue(s, out Player p) ? p.room : null;
		}

		// out of the room and back in the lobby: the room list and the ante table again (the client asks none on return)
		public void BackToLobby(Session s)
		{
			lock (this)
			{
				if (!players.TryGetValue(s, out Player p)) return;
				if (p.room != null) Leave(p.acc, p.room);
				SendLobby(s, p.nCH);
			}
		}

		// to each user of the channel who is in the lobby
		void Lobby(int nCH, int nID, Action<ByteBuffer> write)
		{
			ByteBuffer o = new ByteBuffer();
			write(o);
			foreach (var p in players) if (p.Value.nCH == nCH && p.Value.room == null) p.Key.Send(nID, o);
		}

		// 1010 S_GAMEROOMCREATE / 1055 S_GAMEROOMCREATEEXT -> 1502, or 1012
		void MakeRoom(Session s, ByteBuffer[] b)
		{
			PKMAKER.get_Long(b);
			string szName = PKMAKER.get_String(b), szPWD = PKMAKER.get_String(b);
			PKMAKER.get_Byte(b); PKMAKER.get_Byte(b);	// max, open (from the password)
			int nRule1 = PKMAKER.get_Byte(b); PKMAKER.get_Byte(b); PKMAKER.get_Byte(b);
			int nRule4 = PKMAKER.get_Byte(b), nRule5 = PKMAKER.get_Byte(b);
			PKMAKER.get_Long(b); PKMAKER.get_Long(b);
			long nAnte = PKMAKER.get_Long(b) * 100000000L + PKMAKER.get_Long(b);
			lock (this)
			{
				if (!players.TryGetValue(s, out Player p) || p.room != null) return;
				string szErr = CanPay(p.acc, nAnte) ? null : "You cannot make a room with this ante.";
				Room r = szErr == null ? NewRoom(p.acc, p.nCH, szName, szPWD, nAnte, nRule1, nRule4, nRule5) : null;
				if (r == null)
				{
					ByteBuffer o = new ByteBuffer();
					PKMAKER.make_String(o, szErr ?? "There is no free room on this server.");
					s.Send(1012, o);
					return;
				}
				p.room = r;
				IntoRoom(s, r);
			}
		}

		// 1501 S_INTOSESSIONROOM -> 1502, or 1504
		void JoinRoom(Session s, ByteBuffer[] b)
		{
			PKMAKER.get_Long(b);
			int nNO = PKMAKER.get_Long(b);
			string szPWD = PKMAKER.get_String(b);
			lock (this)
			{
				if (!players.TryGetValue(s, out Player p) || p.room != null) return;
				Room r = rooms.FirstOrDefault(x => x.nCH == p.nCH && x.info.nNO == nNO);
				string szErr = r == null ? "The room is closed."
					: r.info.szPWD.Length > 0 && r.info.szPWD != szPWD ? "Wrong password."
					: !CanPay(p.acc, (long)r.info.nHIPANMONEY * 100000000L + r.info.nLOPANMONEY) ? "Your money does not fit this room."
					: r.users.Count >= 2 + r.info.nMAXVIEWPEOPLE ? "The room is full." : null;
				if (szErr != null)
				{
					ByteBuffer o = new ByteBuffer();
					PKMAKER.make_String(o, szErr);
					s.Send(1504, o);
					return;
				}
				p.room = r;
				Enter(p.acc, r);
				IntoRoom(s, r);
			}
		}

		// 1502 R_INTOSESSIONROOMOK
		void IntoRoom(Session s, Room r)
		{
			stGAMEROOMINFO i = Info(r);
			ByteBuffer o = new ByteBuffer();
			PKMAKER.make_Long(o, i.nNO);
			PKMAKER.make_String(o, i.szNAME);
			PKMAKER.make_String(o, i.szPWD);
			PKMAKER.make_Byte(o, i.nCURCNT);
			PKMAKER.make_Byte(o, i.nMAXCNT);
			PKMAKER.make_Byte(o, i.nOPEN);
			PKMAKER.make_Byte(o, r.users.Count - 1);	// serial: the order of entry
			PKMAKER.make_Long(o, 0);
			PKMAKER.make_Byte(o, 0);
			foreach (int n in new[] { i.nRULE1, i.nRULE2, i.nRULE3, i.nRULE4, i.nRULE5 }) PKMAKER.make_Byte(o, n);
			foreach (int n in new[] { i.nMIN_LIMIT_HI, i.nMIN_LIMIT_LO, i.nMAX_LIMIT_HI, i.nMAX_LIMIT_LO, i.nHIPANMONEY, i.nLOPANMONEY }) PKMAKER.make_Long(o, n);
			PKMAKER.make_Byte(o, i.nCURVIEWPEOPLE);
			PKMAKER.make_Byte(o, i.nMAXVIEWPEOPLE);
			PKMAKER.make_Long(o, i.nJHMONEY);
			PKMAKER.make_Long(o, i.nJLMONEY);
			s.Send(1502, o);
		}

		// 1044 S_REQ_CHAT -> 1045 to the channel's lobby, the sender too
		void Chat(Session s, ByteBuffer[] b)
		{
			PKMAKER.get_Long(b);
			PKMAKER.get_String(b);
			string szMsg = PKMAKER.get_String(b);
			lock (this)
			{
				if (!players.TryGetValue(s, out Player p)) return;
				Lobby(p.nCH, 1045, o => { PKMAKER.make_String(o, p.acc.szNICK.Length > 0 ? p.acc.szNICK : p.acc.szID); PKMAKER.make_String(o, szMsg); });
			}
		}

		// 1016 R_GAMEROOMINVITE to a user in the lobby: the inviter and the room; false when that user is not in the lobby
		public bool Invite(Account from, Room r, string szToID)
		{
			lock (this)
			{
				Session to = players.FirstOrDefault(p => p.Value.acc.szID == szToID.ToLower() && p.Value.room == null && p.Value.nCH == r.nCH).Key;
				if (to == null) return false;
				stGAMEROOMINFO i = r.info;
				ByteBuffer o = new ByteBuffer();
				PKMAKER.make_String(o, from.szID);
				PKMAKER.make_Byte(o, from.nSEX);
				Level(from).get(o);
				Photo(from).get(o);
				for (int n = 0; n < 3; n++) PKMAKER.make_Long(o, 0);	// games, wins, losses
				PKMAKER.make_Long(o, State.Hi(from.nGOLD));
				PKMAKER.make_Long(o, State.Lo(from.nGOLD));
				PKMAKER.make_Long(o, i.nNO);
				PKMAKER.make_String(o, i.szPWD);
				foreach (int n in new[] { i.nHIPANMONEY, i.nLOPANMONEY, i.nMIN_LIMIT_HI, i.nMIN_LIMIT_LO, i.nMAX_LIMIT_HI, i.nMAX_LIMIT_LO }) PKMAKER.make_Long(o, n);
				foreach (int n in new[] { i.nRULE1, i.nRULE2, i.nRULE3, i.nRULE4, i.nRULE5 }) PKMAKER.make_Byte(o, n);
				to.Send(1016, o);
				return true;
			}
		}
	}
}
