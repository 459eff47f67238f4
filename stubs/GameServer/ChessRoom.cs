// Stand-in for the game server's chess room: seats and watchers, ready and start, turns and clocks, moves, requests and the result.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;

namespace StandIn
{
	public class ChessRoom
	{
		public class Member
		{
			public Session s;
			public int nSerial;						// 0 and 1 are the seats, 2 on the watchers
			public bool bReady;
			public int nReturn, nDraw;
			public long nTime, nSecTime; public int nSecCnt; public bool bSec;	// clock: main ms, period ms and count
			public string ID { get { return s.acc.szID; } }
		}

		public int nNO;
		public string szNAME = "", szPWD = "";
		public int nMAXVIEW = 10;
		public List<Member> members = new List<Member>();
		public int nHost;						// the host's serial
		public Action<Session> onLeave;			// back to the lobby after a leave (1507)
		static ConditionalWeakTable<Room, ChessRoom> games = new ConditionalWeakTable<Room, ChessRoom>();

		// match option: minutes, seconds a period, periods, take-backs, stakes (money units)
		public int[] anTIME = { 5, 10, 30 }, anSECTIME = { 30 }, anSECCNT = { 3 }, anRETURN = { 0, 1, 3 };
		public long[] anBET;
		public int nTimeSel = 1, nReturnSel = 1, nBetSel = 1;

		// the game
		public bool bPlaying;
		int[] board, aTeam = new int[2];
		int nTurn;
		long nTurnStart;
		HashSet<int> moved = new HashSet<int>();
		List<stMOVEINFO> history = new List<stMOVEINFO>();
		List<(int[], HashSet<int>)> undo = new List<(int[], HashSet<int>)>();
		int nPromoSq = -1; long nPromoEnd;
		int nReturnAsk = -1, nDrawAsk = -1;
		stOPTION optionAsk;
		Timer timer, sumTimer;

		public const int PROMOTION_MS = 10000, RESULT_MS = 5000;	// the promotion choice; the result shown before the round closes (1532)

		// the game of a lobby room, its stakes the lobby's antes
		public static ChessRoom Of(GameLobby lobby, Room r)
		{
			return games.GetValue(r, _ => new ChessRoom(r.info.nNO, r.info.szNAME, r.info.szPWD, (long)r.info.nHIPANMONEY * 100000000 + r.info.nLOPANMONEY,
				lobby.antes.Select(a => (long)a.nANTE_H * 100000000 + a.nANTE_L).ToArray()) { onLeave = lobby.BackToLobby });
		}

		public ChessRoom(int nNO, string szNAME, string szPWD, long nBet, long[] anBET)
		{
			this.nNO = nNO; this.szNAME = szNAME; this.szPWD = szPWD ?? ""; this.anBET = anBET;
			int i = Array.IndexOf(anBET, nBet);
			if (i < 0) { anBET = anBET.Append(nBet).OrderBy(n => n).ToArray(); i = Array.IndexOf(anBET, nBet); }
			nBetSel = i;
		}

		Member Get(Session s) { return members.FirstOrDefault(m => m.s == s); }
		Member Seat(int n) { return members.FirstOrDefault(m => m.nSerial == n); }

		public void Send(int nID, ByteBuffer o, Member only = null)
		{
			foreach (Member m in members.ToArray())
				if (only == null || m == only) m.s.Send(nID, o);
		}

		public static stSR_LEVEL Level(Account a) { return new stSR_LEVEL { nLV = a.nLEVEL, nEXP = 0, nEXP_MIN = 0, nEXP_MAX = 1000 * a.nLEVEL }; }

		public stMATCHUSERINFO UserInfo(Member m)
		{
			Account a = m.s.acc;
			return new stMATCHUSERINFO { nSERIAL = m.nSerial, szID = a.szID, nISHOST = m.nSerial == nHost ? 1 : 0, stLEVEL = Level(a),
				stMONEY = new stSR_MONEY { nHIMONEY = State.Hi(a.nGOLD), nLOMONEY = State.Lo(a.nGOLD) }, szPHOTO = a.szPHOTO, nSEX = a.nSEX,
				szLEVEL = a.nLEVEL.ToString(), nGAME = a.nGAME, nWIN = a.nWIN, nLOSE = a.nLOSE, szUSERIP = "127.0.0.1" };
		}

		static stMATCHTIME List(int[] a, int sel) { var l = new stMATCHTIME { nSEL = sel }; foreach (int n in a) l.lTIME.Add(new stSR_BYTE { nDATA = n }); return l; }

		public stMATCHOPTION Option()
		{
			stMATCHOPTION o = new stMATCHOPTION { nENABLESTART = 1, nISBACK = 1, nISHELP = 1 };
			o.stTEAM.nTEAM_0 = aTeam[0]; o.stTEAM.nTEAM_1 = aTeam[1];
			o.stLIMITTIME = List(anTIME, nTimeSel);
			o.stSECTIME.lTIME = List(anSECTIME, 0).lTIME;
			o.stSECCNT.lCNT = List(anSECCNT, 0).lTIME;
			o.stRETURNCNT.lCNT = List(anRETURN, nReturnSel).lTIME; o.stRETURNCNT.nSEL = nReturnSel;
			foreach (long n in anBET) o.stBET.lMONEY.Add(new stSR_MONEY { nHIMONEY = State.Hi(n), nLOMONEY = State.Lo(n) });
			o.stBET.nSEL = nBetSel;
			if (Seat(0) != null) o.stPOS_0 = UserInfo(Seat(0));
			if (Seat(1) != null) o.stPOS_1 = UserInfo(Seat(1));
			return o;
		}

		void Teams() { aTeam[nHost == 1 ? 1 : 0] = ChessRules.WHITE; aTeam[nHost == 1 ? 0 : 1] = ChessRules.BLACK; }

		ByteBuffer Challenge(Member m)
		{
			ByteBuffer o = new ByteBuffer();
			Option().get(o);
			PKMAKER.make_Byte(o, m.nSerial);
			PKMAKER.make_Byte(o, 0);
			return o;
		}

		//------------------------------------------------------------ enter and leave
		// after the lobby's 1502: the newcomer gets itself (1505), everyone (1503), the host (1533), the option (1544), a running game (1535)
		public void Enter(Session s)
		{
			lock (this)
			{
				int n = Seat(0) == null ? 0 : Seat(1) == null ? 1 : 2;
				while (n >= 2 && members.Any(x => x.nSerial == n)) n++;
				Member m = new Member { s = s, nSerial = n };
				if (members.Count == 0) nHost = n;
				members.Add(m);
				s.tag = this;
				Teams();
				ByteBuffer o = new ByteBuffer();
				UserInfo(m).get(o);
				Send(1505, o);
				o = new ByteBuffer();
				PKMAKER.make_Long(o, members.Count);
				foreach (Member x in members) UserInfo(x).get(o);
				s.Send(1503, o);
				o = new ByteBuffer();
				PKMAKER.make_String(o, Seat(nHost).ID);
				s.Send(1533, o);
				s.Send(1544, Challenge(m));
				if (bPlaying) s.Send(1535, StateData());
			}
		}

		// 1506 to everyone, the leaver too (it goes back to the lobby); a seated player leaving a game gives it up
		public void Leave(Session s, bool bLobby = true)
		{
			lock (this)
			{
				Member m = Get(s);
				if (m == null) return;
				if (bPlaying && m.nSerial < 2) End(1 - m.nSerial, 0, m.ID);
				Member other = Seat(1 - m.nSerial);
				if (m.nSerial == nHost && other != null && m.nSerial < 2) nHost = other.nSerial;
				if (other != null) other.bReady = false;
				ByteBuffer o = new ByteBuffer();
				PKMAKER.make_String(o, m.ID);
				PKMAKER.make_String(o, members.Count > 1 ? Seat(nHost)?.ID ?? "" : "");
				Send(1506, o);
				members.Remove(m);
				s.tag = null;
				if (members.Count == 0) timer?.Dispose();
			}
			if (bLobby) onLeave?.Invoke(s);
		}

		//------------------------------------------------------------ ready and start
		public void Ready(Session s)
		{
			lock (this)
			{
				Member m = Get(s);
				if (m == null || bPlaying || m.nSerial >= 2 || m.nSerial == nHost) return;
				m.bReady = !m.bReady;
				SendReady();
			}
		}

		void SendReady()
		{
			ByteBuffer o = new ByteBuffer();
			for (int i = 0; i < 2; i++)
			{
				PKMAKER.make_Long(o, i);
				PKMAKER.make_Byte(o, Seat(i) != null && Seat(i).bReady ? 1 : 0);
			}
			Send(1573, o);
		}

		// the host starts once the other seat is ready: 1519 with the option and the board, then white's turn (1548)
		public void Start(Session s)
		{
			lock (this)
			{
				Member m = Get(s), other = m == null ? null : Seat(1 - m.nSerial);
				if (m == null || m.nSerial != nHost || bPlaying || other == null || !other.bReady)
				{
					ByteBuffer e = new ByteBuffer();
					PKMAKER.make_Byte(e, other == null ? 1 : 2);
					s.Send(1520, e);
					return;
				}
				Teams();
				board = ChessRules.NewBoard();
				moved.Clear(); history.Clear(); undo.Clear();
				nPromoSq = nReturnAsk = nDrawAsk = -1;
				foreach (Member x in new[] { m, other })
				{
					x.bReady = false; x.nReturn = anRETURN[nReturnSel]; x.nDraw = 3;
					x.nTime = anTIME[nTimeSel] * 60000L; x.nSecTime = anSECTIME[0] * 1000L; x.nSecCnt = anSECCNT[0]; x.bSec = false;
				}
				bPlaying = true;
				ByteBuffer o = new ByteBuffer();
				PKMAKER.make_Byte(o, 0);
				PKMAKER.make_Byte(o, nHost);
				Option().get(o);
				Board(o, board);
				Send(1519, o);
				Turn(Array.IndexOf(aTeam, ChessRules.WHITE));
				if (timer == null) timer = new Timer(_ => Tick(), null, 250, 250);
			}
		}

		static void Board(ByteBuffer o, int[] b)
		{
			PKMAKER.make_Long(o, 64);
			foreach (int k in b) new stPIECEINFO { nTEAM = ChessRules.Team(k), nKIND = k }.get(o);
		}

		//------------------------------------------------------------ turns and clocks
		void Turn(int n)
		{
			nTurn = n;
			nTurnStart = Environment.TickCount64;
			Member m = Seat(n);
			ByteBuffer o = new ByteBuffer();
			PKMAKER.make_Byte(o, 0);
			PKMAKER.make_Byte(o, n);
			PKMAKER.make_Byte(o, history.Count);
			PKMAKER.make_Long(o, (int)m.nTime);
			PKMAKER.make_Long(o, (int)m.nSecTime);
			PKMAKER.make_Long(o, m.nSecCnt);
			Send(1548, o);
		}

		// the time the turn player used is taken from the main time, then from the periods (a period used up is lost)
		void StopClock()
		{
			Member m = Seat(nTurn);
			long el = Environment.TickCount64 - nTurnStart;
			if (!m.bSec)
			{
				m.nTime -= el;
				if (m.nTime > 0) return;
				el = -m.nTime; m.nTime = 0; m.bSec = true;
			}
			m.nSecCnt -= (int)(el / m.nSecTime);
		}

		// main time over: 1567; all periods over: the game is lost on time; an unanswered promotion becomes a queen
		void Tick()
		{
			lock (this)
			{
				if (!bPlaying) return;
				Member m = Seat(nTurn);
				long el = Environment.TickCount64 - nTurnStart;
				if (nPromoSq >= 0 && Environment.TickCount64 > nPromoEnd) { Promote(m, Promotions(nPromoSq)[3]); return; }
				if (!m.bSec && el >= m.nTime)
				{
					m.bSec = true; nTurnStart += m.nTime; m.nTime = 0;
					ByteBuffer o = new ByteBuffer();
					PKMAKER.make_String(o, m.ID);
					PKMAKER.make_Byte(o, 1);
					PKMAKER.make_Byte(o, m.nSecCnt);
					Send(1567, o);
				}
				else if (m.bSec && el >= m.nSecTime * m.nSecCnt) End(1 - nTurn, 0, null);
			}
		}

		//------------------------------------------------------------ pieces
		// 1537 -> 1538 the piece's reachable squares (nEAT 1: a capture), or 1539
		public void MoveEnable(Session s, stPIECEINFO piece, stBOARDPOINT from)
		{
			lock (this)
			{
				Member m = Get(s);
				int sq = from.nROW * 8 + from.nCOL;
				if (!bPlaying || m == null || m.nSerial >= 2 || sq < 0 || sq >= 64 || board[sq] != piece.nKIND || ChessRules.Team(board[sq]) != aTeam[m.nSerial])
				{
					ByteBuffer e = new ByteBuffer();
					PKMAKER.make_Byte(e, 1);
					s.Send(1539, e);
					return;
				}
				ByteBuffer o = new ByteBuffer();
				new stPIECEINFO { nTEAM = ChessRules.Team(board[sq]), nKIND = board[sq] }.get(o);
				from.get(o);
				List<int> l = ChessRules.Reachable(board, sq, moved);
				PKMAKER.make_Long(o, l.Count);
				foreach (int t in l) new stMOVEPOINT { nROW = t / 8, nCOL = t % 8, nEAT = board[t] != 0 ? 1 : 0 }.get(o);
				s.Send(1538, o);
			}
		}

		static stBOARDPOINT Pt(int sq) { return sq < 0 ? new stBOARDPOINT { nROW = 0xFF, nCOL = 0xFF } : new stBOARDPOINT { nROW = sq / 8, nCOL = sq % 8 }; }
		static stPIECEINFO Pc(int k) { return new stPIECEINFO { nTEAM = ChessRules.Team(k), nKIND = k }; }

		// nJANG of the position for the side to move next: 4 its king is gone or mated, 2 check, 3 the mover got out of check
		int Jang(int team, bool bWasCheck)
		{
			int opp = ChessRules.Other(team);
			if (Array.IndexOf(board, opp == ChessRules.WHITE ? ChessRules.WK : ChessRules.BK) < 0 || ChessRules.Mated(board, opp)) return 4;
			if (ChessRules.InCheck(board, opp)) return 2;
			return bWasCheck ? 3 : 0;
		}

		// 1540 -> 1541 to everyone (or 1542); a pawn on the last row waits for its new kind (1576), else the turn passes or the game ends
		public void Move(Session s, stPIECEINFO piece, stBOARDPOINT from, stBOARDPOINT to)
		{
			lock (this)
			{
				Member m = Get(s);
				int f = from.nROW * 8 + from.nCOL, t = to.nROW * 8 + to.nCOL;
				if (!bPlaying || m == null || m.nSerial != nTurn || nPromoSq >= 0 || nReturnAsk >= 0 || nDrawAsk >= 0 || f < 0 || f >= 64 || board[f] != piece.nKIND
					|| ChessRules.Team(board[f]) != aTeam[m.nSerial] || !ChessRules.Reachable(board, f, moved).Contains(t))
				{
					ByteBuffer e = new ByteBuffer();
					PKMAKER.make_Byte(e, 1);
					s.Send(1542, e);
					return;
				}
				StopClock();
				int team = aTeam[m.nSerial], k = board[f];
				bool bWasCheck = ChessRules.InCheck(board, team);
				undo.Add(((int[])board.Clone(), new HashSet<int>(moved)));
				stMOVEINFO mi = new stMOVEINFO { stFROM = Pt(f), stTO = Pt(t), stEAT = Pc(k), stEATEN = Pc(board[t]), stEATENPOS = Pt(board[t] != 0 ? t : -1),
					stCASTLING = Pc(0), stCASTLINGFROM = Pt(-1), stCASTLINGTO = Pt(-1), stPROMOTION = Pc(0), stPROMOTIONPOS = Pt(-1),
					szHISTORY = ChessRules.Name(f) + (board[t] != 0 ? "x" : "-") + ChessRules.Name(t) };
				if (ChessRules.Type(k) == 'K' && Math.Abs(t - f) == 2)
				{
					int rf = t > f ? f - f % 8 + 7 : f - f % 8, rt = (f + t) / 2;
					mi.stCASTLING = Pc(board[rf]); mi.stCASTLINGFROM = Pt(rf); mi.stCASTLINGTO = Pt(rt);
					board[rt] = board[rf]; board[rf] = 0; moved.Add(board[rt]);
					mi.szHISTORY = t > f ? "O-O" : "O-O-O";
				}
				board[t] = k; board[f] = 0; moved.Add(k);
				bool bPromo = ChessRules.Type(k) == 'P' && (t / 8 == 0 || t / 8 == 7);
				mi.nJANG = Jang(team, bWasCheck);
				history.Add(mi);
				ByteBuffer o = new ByteBuffer();
				PKMAKER.make_Byte(o, 0);
				mi.get(o);
				PKMAKER.make_Byte(o, m.nSerial);
				Send(1541, o);
				if (bPromo && mi.nJANG != 4)
				{
					nPromoSq = t; nPromoEnd = Environment.TickCount64 + PROMOTION_MS;
					o = new ByteBuffer();
					PKMAKER.make_String(o, m.ID);
					PKMAKER.make_Long(o, PROMOTION_MS);
					Pc(k).get(o);
					Pt(t).get(o);
					List<int> l = Promotions(t);
					PKMAKER.make_Long(o, l.Count);
					foreach (int n in l) Pc(n).get(o);
					Send(1576, o);
					return;
				}
				Next(mi.nJANG);
			}
		}

		void Next(int nJang)
		{
			if (nJang == 4) End(nTurn, 0, null);
			else Turn(1 - nTurn);
		}

		// rook, bishop, knight and queen kinds of the pawn on sq (its number n gives ROOK_Pn ...)
		List<int> Promotions(int sq)
		{
			int k = board[sq], b = k < 49 ? 0 : 49, n = k - b - 1;
			return new List<int> { b + 17 + n, b + 25 + n, b + 33 + n, b + 41 + n };
		}

		// 1577 -> 1578 to everyone, then the turn passes (or the game ends); 1579 for a kind not offered
		public void Promotion(Session s, stPIECEINFO piece)
		{
			lock (this)
			{
				Member m = Get(s);
				if (m == null || nPromoSq < 0 || m.nSerial != nTurn || !Promotions(nPromoSq).Contains(piece.nKIND))
				{
					ByteBuffer e = new ByteBuffer();
					PKMAKER.make_String(e, "No promotion to choose.");
					s.Send(1579, e);
					return;
				}
				Promote(m, piece.nKIND);
			}
		}

		void Promote(Member m, int nKind)
		{
			int sq = nPromoSq, k = board[sq];
			nPromoSq = -1;
			board[sq] = nKind; moved.Add(nKind);
			stMOVEINFO mi = history[history.Count - 1];
			mi.stPROMOTION = Pc(nKind); mi.stPROMOTIONPOS = Pt(sq);
			mi.nJANG = Jang(aTeam[m.nSerial], mi.nJANG == 3);
			ByteBuffer o = new ByteBuffer();
			PKMAKER.make_String(o, m.ID);
			PKMAKER.make_Byte(o, 0);
			Pc(k).get(o);
			Pc(nKind).get(o);
			Pt(sq).get(o);
			PKMAKER.make_Byte(o, mi.nJANG);
			Send(1578, o);
			Next(mi.nJANG);
		}

		//------------------------------------------------------------ take back, draw, give up
		ByteBuffer Ask(Member m, bool bDraw)
		{
			ByteBuffer o = new ByteBuffer();
			PKMAKER.make_Byte(o, m.nSerial);
			PKMAKER.make_String(o, m.ID);
			PKMAKER.make_Byte(o, bDraw ? m.nDraw : m.nReturn);
			return o;
		}

		// 1557 -> 1558 to everyone (the opponent answers in REC_DLG_REPORT); refused when none is left or the asker has no move to take back
		public void ReturnRequest(Session s)
		{
			lock (this)
			{
				Member m = Get(s);
				if (!bPlaying || m == null || m.nSerial >= 2 || nReturnAsk >= 0 || nDrawAsk >= 0 || nPromoSq >= 0) return;
				if (m.nReturn <= 0 || history.Count < (nTurn == m.nSerial ? 2 : 1)) { Refuse(m, false); return; }
				nReturnAsk = m.nSerial;
				Send(1558, Ask(m, false));
			}
		}

		void Refuse(Member m, bool bDraw)
		{
			ByteBuffer o = new ByteBuffer();
			PKMAKER.make_Byte(o, m.nSerial);
			PKMAKER.make_String(o, m.ID);
			PKMAKER.make_Byte(o, m.nDraw);
			PKMAKER.make_Byte(o, m.nReturn);
			Send(bDraw ? 1565 : 1560, o);
		}

		// 1559 from the opponent: 1561 and the asker's last move (and the opponent's after it) undone, the asker's turn; or 1560
		public void ReturnResult(Session s, int nAccept)
		{
			lock (this)
			{
				Member m = Get(s), asker = nReturnAsk < 0 ? null : Seat(nReturnAsk);
				if (m == null || asker == null || m == asker) return;
				nReturnAsk = -1;
				if (nAccept != 1) { Refuse(asker, false); return; }
				StopClock();
				int n = nTurn == asker.nSerial ? 2 : 1;
				(board, moved) = undo[undo.Count - n];
				undo.RemoveRange(undo.Count - n, n);
				history.RemoveRange(history.Count - n, n);
				asker.nReturn--;
				ByteBuffer o = new ByteBuffer();
				PKMAKER.make_Byte(o, 0);
				PKMAKER.make_Byte(o, asker.nSerial);
				PKMAKER.make_String(o, asker.ID);
				PKMAKER.make_Byte(o, n);
				PKMAKER.make_Byte(o, asker.nDraw);
				PKMAKER.make_Byte(o, asker.nReturn);
				Send(1561, o);
				Turn(asker.nSerial);
			}
		}

		public void DrawRequest(Session s)
		{
			lock (this)
			{
				Member m = Get(s);
				if (!bPlaying || m == null || m.nSerial >= 2 || nReturnAsk >= 0 || nDrawAsk >= 0) return;
				if (m.nDraw <= 0) { Refuse(m, true); return; }
				m.nDraw--;
				nDrawAsk = m.nSerial;
				Send(1563, Ask(m, true));
			}
		}

		// 1564: an agreed draw ends the game, a refusal is 1565
		public void DrawResult(Session s, int nAccept)
		{
			lock (this)
			{
				Member m = Get(s), asker = nDrawAsk < 0 ? null : Seat(nDrawAsk);
				if (m == null || asker == null || m == asker) return;
				nDrawAsk = -1;
				if (nAccept == 1) End(2, 0, null);
				else Refuse(asker, true);
			}
		}

		public void Giveup(Session s)
		{
			lock (this)
			{
				Member m = Get(s);
				if (bPlaying && m != null && m.nSerial < 2) End(1 - m.nSerial, 0, m.ID);
			}
		}

		//------------------------------------------------------------ the result
		// nWin: the winner's serial, 2 a draw; a give-up is told first (1568); 1554, 1531 with the money change, 1532 once the result was shown
		void End(int nWin, int nStep, string szGiveup)
		{
			if (!bPlaying) return;
			bPlaying = false;
			nPromoSq = nReturnAsk = nDrawAsk = -1;
			if (szGiveup != null)
			{
				ByteBuffer g = new ByteBuffer();
				PKMAKER.make_Byte(g, nStep);
				PKMAKER.make_String(g, szGiveup);
				PKMAKER.make_Byte(g, 1);
				Send(1568, g);
			}
			ByteBuffer o = new ByteBuffer();
			PKMAKER.make_Byte(o, nStep);
			Send(1554, o);
			Member w = Seat(nWin < 2 ? nWin : 0), l = Seat(nWin < 2 ? 1 - nWin : 1);
			long nBet = 0;
			if (nWin < 2)
			{
				nBet = Math.Min(anBET[nBetSel], l.s.acc.nGOLD);
				lock (w.s.acc) { w.s.acc.nGOLD += nBet; w.s.acc.nWIN++; }
				lock (l.s.acc) { l.s.acc.nGOLD -= nBet; l.s.acc.nLOSE++; }
			}
			lock (w.s.acc) w.s.acc.nGAME++;	// on the account, as the info server's profile reads it
			lock (l.s.acc) l.s.acc.nGAME++;
			o = new ByteBuffer();
			PKMAKER.make_Byte(o, nStep);
			UserInfo(Seat(0)).get(o);
			PKMAKER.make_Byte(o, aTeam[0]);
			UserInfo(Seat(1)).get(o);
			PKMAKER.make_Byte(o, aTeam[1]);
			PKMAKER.make_Byte(o, nWin);
			foreach (Member x in new[] { w, l })	// the stake won or lost (the dialog signs it)
				new stRESULTUSERINFO { szID = x.ID, nPOINT = 0, nEXTPOINT = 0, stMONEY = new stSR_MONEY { nHIMONEY = State.Hi(nBet), nLOMONEY = State.Lo(nBet) } }.get(o);
			Send(1531, o);
			sumTimer = new Timer(_ => { lock (this) if (!bPlaying) Send(1532, null); }, null, RESULT_MS, Timeout.Infinite);
		}

		// a watcher coming in during a game: the option, the starting board and the moves, both clocks
		ByteBuffer StateData()
		{
			ByteBuffer o = new ByteBuffer();
			PKMAKER.make_Byte(o, 0);
			PKMAKER.make_String(o, Seat(nHost).ID);
			PKMAKER.make_Byte(o, nTurn);
			Option().get(o);
			Board(o, ChessRules.NewBoard());
			PKMAKER.make_Long(o, history.Count);
			foreach (stMOVEINFO mi in history) mi.get(o);
			for (int i = 0; i < 2; i++)
			{
				PKMAKER.make_Long(o, (int)Seat(i).nTime);
				PKMAKER.make_Long(o, (int)Seat(i).nSecTime);
				PKMAKER.make_Long(o, Seat(i).nSecCnt);
			}
			return o;
		}

		//------------------------------------------------------------ match option
		// 1584 from the host before a game: 1585 to the other seat (or applied at once when it is empty)
		public void OptionChange(Session s, stOPTION opt)
		{
			lock (this)
			{
				Member m = Get(s);
				if (m == null || m.nSerial != nHost || bPlaying) return;
				optionAsk = opt;
				Member other = Seat(1 - nHost);
				if (other == null) { ApplyOption(1); return; }
				ByteBuffer o = new ByteBuffer();
				opt.get(o);
				other.s.Send(1585, o);
			}
		}

		// 1586 from the other seat: 1587 to both (1 agreed: the new option follows in 1544; 2 refused)
		public void ChangeAgree(Session s, int nType)
		{
			lock (this)
			{
				Member m = Get(s);
				if (m == null || m.nSerial != 1 - nHost || optionAsk == null) return;
				ApplyOption(nType == 1 ? 1 : 2);
			}
		}

		void ApplyOption(int nAgree)
		{
			stOPTION opt = optionAsk;
			optionAsk = null;
			if (nAgree == 1)
			{
				nTimeSel = Math.Max(0, Array.IndexOf(anTIME, opt.nTIME));
				nReturnSel = Math.Max(0, Array.IndexOf(anRETURN, opt.nREWIND));
				nBetSel = Math.Max(0, Array.IndexOf(anBET, (long)opt.nMONEY_H * 100000000 + opt.nMONEY_L));
			}
			ByteBuffer o = new ByteBuffer();
			PKMAKER.make_Byte(o, nHost);
			opt.get(o);
			PKMAKER.make_Byte(o, nAgree);
			foreach (Member x in members.Where(x => x.nSerial < 2)) x.s.Send(1587, o);
			if (nAgree == 1) foreach (Member x in members) x.s.Send(1544, Challenge(x));
		}

		//------------------------------------------------------------ chat and emoticons
		public void Chat(Session s, string szMsg)
		{
			ByteBuffer o = new ByteBuffer();
			PKMAKER.make_String(o, s.acc.szID);
			PKMAKER.make_String(o, szMsg);
			lock (this) Send(1524, o);
		}

		public void Emoticon(Session s, int nIndex)
		{
			ByteBuffer o = new ByteBuffer();
			PKMAKER.make_String(o, s.acc.szID);
			PKMAKER.make_Byte(o, nIndex);
			lock (this) Send(1583, o);
		}
	}
}
