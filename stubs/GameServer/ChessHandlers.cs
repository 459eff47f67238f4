// Stand-in for the game server's room messages (1507-1587, each handed to the session's ChessRoom, Session.tag set by ChessRoom.Enter) and a player's info, like and message (1017/1028/1030, on the account as the info server's).
using System.Linq;

namespace StandIn
{
	public static class ChessHandlers
	{
		public static void Add(PacketServer net, State st)
		{
			void On(int nID, System.Action<ChessRoom, Session, ByteBuffer[]> f)
			{
				net.handlers[nID] = (s, b) =>
				{
					PKMAKER.get_Long(b);	// nIDX
					if (s.tag is ChessRoom r) f(r, s, b);
				};
			}
			stPIECEINFO Piece(ByteBuffer[] b) { stPIECEINFO p = new stPIECEINFO(); p.set(b); return p; }
			stBOARDPOINT Point(ByteBuffer[] b) { stBOARDPOINT p = new stBOARDPOINT(); p.set(b); return p; }

			On(1507, (r, s, b) => r.Leave(s));
			On(1518, (r, s, b) => r.Start(s));
			On(1572, (r, s, b) => r.Ready(s));
			On(1537, (r, s, b) => r.MoveEnable(s, Piece(b), Point(b)));
			On(1540, (r, s, b) => { PKMAKER.get_Byte(b); r.Move(s, Piece(b), Point(b), Point(b)); });
			On(1577, (r, s, b) => r.Promotion(s, Piece(b)));
			On(1557, (r, s, b) => r.ReturnRequest(s));
			On(1559, (r, s, b) => r.ReturnResult(s, PKMAKER.get_Byte(b)));
			On(1562, (r, s, b) => r.DrawRequest(s));
			On(1564, (r, s, b) => r.DrawResult(s, PKMAKER.get_Byte(b)));
			On(1566, (r, s, b) => r.Giveup(s));
			On(1584, (r, s, b) => { PKMAKER.get_Byte(b); stOPTION o = new stOPTION(); o.set(b); r.OptionChange(s, o); });
			On(1586, (r, s, b) => r.ChangeAgree(s, PKMAKER.get_Byte(b)));
			On(1523, (r, s, b) => r.Chat(s, PKMAKER.get_String(b)));
			On(1582, (r, s, b) => { PKMAKER.get_String(b); r.Emoticon(s, PKMAKER.get_Byte(b)); });

			// 1509 -> 1510: the players on this server in no room, to invite
			On(1509, (r, s, b) =>
			{
				Session[] l;
				lock (net.sessions) l = net.sessions.Where(x => x.acc != null && x.tag == null).ToArray();
				ByteBuffer o = new ByteBuffer();
				PKMAKER.make_Long(o, l.Length);
				foreach (Session x in l)
					new stSESSIONINVITELIST { szID = x.acc.szID, nSEX = x.acc.nSEX, stLEVEL = ChessRoom.Level(x.acc), nHPOINT = State.Hi(x.acc.nGOLD),
						nLPOINT = State.Lo(x.acc.nGOLD), nGAME = x.acc.nGAME, nWIN = x.acc.nWIN, nLOSE = x.acc.nLOSE }.get(o);
				s.Send(1510, o);
			});
			// a player's info (1017 -> 1018), like (1028 -> 1029, once per player) and message (1030 -> 1031); the lobby's own come first
			net.handlers.TryAdd(1017, (s, b) =>
			{
				PKMAKER.get_Long(b);
				string szID = PKMAKER.get_String(b).ToLower();
				Account a = net.sessions.ToArray().Select(x => x.acc).FirstOrDefault(x => x != null && x.szID == szID);
				if (a == null) return;
				ByteBuffer o = new ByteBuffer();
				PKMAKER.make_String(o, a.szID);
				PKMAKER.make_String(o, a.szNICK);
				PKMAKER.make_String(o, "");
				PKMAKER.make_Byte(o, a.nSEX);
				new stLEVEL { nLEVEL = a.nLEVEL, nMAX_POINT_L = 1000 * a.nLEVEL }.get(o);
				new stPHOTO_INFO { nCONN = 1, szPHOTO = a.szPHOTO }.get(o);
				foreach (int n in new[] { State.Hi(a.nGOLD), State.Lo(a.nGOLD), a.nGAME, a.nWIN, a.nLOSE, 0 }) PKMAKER.make_Long(o, n);
				PKMAKER.make_Byte(o, 0);
				PKMAKER.make_Long(o, a.likedBy.Count);
				PKMAKER.make_String(o, "");
				PKMAKER.make_Byte(o, 0);
				for (int i = 0; i < 3; i++) PKMAKER.make_Long(o, 0);
				s.Send(1018, o);
			});
			net.handlers.TryAdd(1028, (s, b) =>
			{
				PKMAKER.get_Long(b);
				string szID = PKMAKER.get_String(b).ToLower();
				Account a = net.sessions.ToArray().Select(x => x.acc).FirstOrDefault(x => x != null && x.szID == szID);
				bool bOk = st.Like(s.acc, a);
				ByteBuffer o = new ByteBuffer();
				PKMAKER.make_Byte(o, bOk ? 1 : 0);
				PKMAKER.make_String(o, bOk ? "You like " + szID + "." : "You cannot like " + szID + " again.");
				PKMAKER.make_String(o, bOk ? szID : "");
				s.Send(1029, o);
			});
			net.handlers.TryAdd(1030, (s, b) =>
			{
				PKMAKER.get_Long(b);
				string szID = PKMAKER.get_String(b).ToLower();
				PKMAKER.get_Byte(b);
				Account a = net.sessions.ToArray().Select(x => x.acc).FirstOrDefault(x => x != null && x.szID == szID);
				if (a != null) st.Message(s.acc, a, 0, System.Text.Encoding.UTF8.GetString(PKMAKER.get_ByteArray(b)));	// a text message, as the info server's
				ByteBuffer o = new ByteBuffer();
				PKMAKER.make_String(o, szID);
				PKMAKER.make_String(o, a != null ? "The message was sent." : "No such player.");
				s.Send(1031, o);
			});
			net.onClose += s => { if (s.tag is ChessRoom r) r.Leave(s, false); };	// the lobby drops the player itself
		}
	}
}
