// Stand-in for the game's info server (messages 4000-4114): short transactions, connect -> 4000 -> request -> answer -> 4001.
using System.Collections.Generic;

namespace StandIn
{
	public class InfoServer
	{
		public PacketServer net;
		State st;

		public InfoServer(State st, int nPort)
		{
			this.st = st;
			net = new PacketServer(nPort, 4000);
			net.afterEach = (s, nID) => s.Send(4001);	// R_INFO_CONNECTEDEND closes each transaction
			net.handlers[4002] = ConnectReq;
			InfoNewsOption.Add(this, st);
			StoreInfo.Add(this, st);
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
			MiniProfile(a).get(o);
			Level(a).get(o);
			new stINFO_USEROPTION { nRECMSG = 1, nRECINVITEFRIEND = 1, szSTATUSMSG = "" }.get(o);
			List<Account> rank = st.Ranking();
			PKMAKER.make_Long(o, rank.Count);
			for (int i = 0; i < rank.Count; i++)
				new stINFO_RANKINFO { szID = rank[i].szID, szNICK = rank[i].szNICK, nSEX = rank[i].nSEX, szPHOTO = rank[i].szPHOTO,
					nHGOLD = State.Hi(rank[i].nGOLD), nLGOLD = State.Lo(rank[i].nGOLD), nGOLDRANK = i + 1 }.get(o);
			PKMAKER.make_Long(o, st.channels.Count);
			foreach (stINFO_CHANNELLIST c in st.channels) c.get(o);
			PKMAKER.make_Long(o, 0);	// gold box
			new stINFO_NOTICEINFO { szUSERIP = "127.0.0.1", nACCOUNTTYPE = a.szFBID.Length > 0 ? 1 : 0, nSHOPOPENIOS = 1, nSHOPOPENAND = 1,
				nUSERGIFTGOLD = 1, nCHARGECNT = 3, nSAFELVLIMIT = SafeBox.nLEVELLIMIT }.get(o);
			PKMAKER.make_Long(o, 0);	// extended channel list (GAMECODE 35 only)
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
