// Stand-in for the game server's room messages (1507-1587): each handed to the session's ChessRoom (Session.tag, set by ChessRoom.Enter).
using System.Linq;

namespace StandIn
{
	public static class ChessHandlers
	{
		public static void Add(PacketServer net)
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
				{
					Record rec = ChessRoom.Rec(x.acc);
					new stSESSIONINVITELIST { szID = x.acc.szID, nSEX = x.acc.nSEX, stLEVEL = ChessRoom.Level(x.acc), nHPOINT = State.Hi(x.acc.nGOLD),
						nLPOINT = State.Lo(x.acc.nGOLD), nGAME = rec.nGAME, nWIN = rec.nWIN, nLOSE = rec.nLOSE }.get(o);
				}
				s.Send(1510, o);
			});
			net.onClose += s => { if (s.tag is ChessRoom r) r.Leave(s, false); };	// the lobby drops the player itself
		}
	}
}
