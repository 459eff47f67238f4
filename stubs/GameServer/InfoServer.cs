// Stand-in for the game's info server (messages 4000-4114): short transactions, connect -> 4000 -> request -> answer -> 4001.
using System.Collections.Generic;

namespace StandIn
{
	public class InfoServer
	{
		public PacketServer net;
		State st;
		public HashSet<int> noEnd = new HashSet<int>();	// requests whose answer the client closes itself (no 4001)

		public InfoServer(State st, int nPort)
		{
			this.st = st;
			net = new PacketServer(nPort, 4000);
			net.afterEach = End;
			net.handlers[4002] = ConnectReq;
			MainHomeInfo.Add(this, st);
			MyInfoPages.Add(this, st);
			InfoNewsOption.Add(this, st);
			StoreInfo.Add(this, st);
		}

		// R_INFO_CONNECTEDEND closes each transaction; after a lateEnd answer it waits a moment, as the client may ask again at once
		public HashSet<int> lateEnd = new HashSet<int>();
		Dictionary<Session, int> nAsked = new Dictionary<Session, int>();
		void End(Session s, int nID)
		{
			if (noEnd.Contains(nID)) return;
			int n;
			lock (nAsked) n = nAsked[s] = nAsked.GetValueOrDefault(s) + 1;
			if (lateEnd.Contains(nID)) System.Threading.Tasks.Task.Delay(300).ContinueWith(_ => Late(s, n));
			else Late(s, n);
		}
		void Late(Session s, int n)
		{
			lock (nAsked) { if (nAsked.GetValueOrDefault(s) != n) return; nAsked.Remove(s); }
			s.Send(4001);
		}

		// Most requests start with szID, szSID (the web session) and nLANG; answers 4012 and gives null when they do not match.
		public Account Check(Session s, ByteBuffer[] b, int nPacket)
		{
			Account a = st.Find(PKMAKER.get_String(b));
			string szSID = PKMAKER.get_String(b);
			s.nLANG = PKMAKER.get_Byte(b);
			if (a == null || a.szSID.Length == 0 || a.szSID != szSID)
			{
				ReqErr(s, nPacket, 2, "Login again, please.");
				return null;
			}
			return s.acc = a;
		}

		public void ReqErr(Session s, int nPacket, int nErr, string szMsg)
		{
			ByteBuffer o = new ByteBuffer();
			PKMAKER.make_Long(o, nPacket);
			PKMAKER.make_Byte(o, nErr);
			PKMAKER.make_String(o, szMsg);
			s.Send(4012, o);
		}

		// 4002 S_INFO_CONNECTREQ -> 4003 R_INFO_CONNECTREQ + 4083 R_INFO_CUSTOMIZE
		void ConnectReq(Session s, ByteBuffer[] b)
		{
			Account a = Check(s, b, 4002);
			if (a == null) return;
			ByteBuffer o = new ByteBuffer();
			MainHomeInfo.Main(st, a, o);
			s.Send(4003, o);
			o = new ByteBuffer();
			PKMAKER.make_Long(o, 2);	// two integers: the first 0 (no Mangopay), the second shows the safe button
			PKMAKER.make_Long(o, 0);
			PKMAKER.make_Long(o, 1);
			PKMAKER.make_Long(o, 0);
			s.Send(4083, o);
		}

		public static stINFO_MINIPROFILE MiniProfile(Account a)
		{
			return new stINFO_MINIPROFILE { szNICK = a.szNICK, szPHOTO = a.szPHOTO, nSEX = a.nSEX, nCARDLV = a.nLEVEL, nGRADE = a.nLEVEL,
				nHGOLD = State.Hi(a.nGOLD), nLGOLD = State.Lo(a.nGOLD) };
		}

		public static stINFO_CARDLEVEL Level(Account a)
		{
			return new stINFO_CARDLEVEL { nCURLEVEL = a.nLEVEL, nNEXTLVPOINT_L = 1000 * a.nLEVEL };
		}
	}
}
