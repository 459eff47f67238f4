// Stand-in for the game's info and web servers: the store scene's messages and pages (shop list, money refresh,
// gold bought with web cash, prepaid cards, Google Play purchase log, receipt check and pending check).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace StandIn
{
	public partial class Account
	{
		public List<IabOrder> iab = new List<IabOrder>();
	}

	// a Google Play order the client logged (4088); credited once its receipt is checked (REQ_IAB_CONFIRM)
	public class IabOrder
	{
		public string szORDERID, szPACKAGE, szPRODUCTID, szTOKEN;
		public bool bCredited;
	}

	// a prepaid card sold in shops: its type (ONCASH or a vendor), code and cash value
	public class PPCard
	{
		public string szTYPE, szCODE;
		public int nVALUE;
		public bool bUsed;
	}

	public partial class State
	{
		public List<stINFO_GOLDITEMSALE> shop = new List<stINFO_GOLDITEMSALE>
		{
			new stINFO_GOLDITEMSALE { szCODE = "W1", nONCASH = 1000, nLGOLD = 1000000, nITEMTYPE = 0 },	// raw gold (shown /100)
			new stINFO_GOLDITEMSALE { szCODE = "W2", nONCASH = 5000, nLGOLD = 6000000, nITEMTYPE = 0, nISSALE = 1, nSALEPER = 20, nBEFOREGOLD_L = 5000000 },
			new stINFO_GOLDITEMSALE { szCODE = "A1", nONCASH = 99, nLGOLD = 1000000, nITEMTYPE = 2 },	// Google Play, price in cents
			new stINFO_GOLDITEMSALE { szCODE = "A2", nONCASH = 499, nLGOLD = 6000000, nITEMTYPE = 2 },
		};
		public List<stINFO_SMSONCASH> sms = new List<stINFO_SMSONCASH>
		{
			new stINFO_SMSONCASH { szSMSNUM = "8123", szSMSTEXT = "NAP &lt;U&gt;", nSALEVALUE = 10000, nONCASH = 1000 },
			new stINFO_SMSONCASH { szSMSNUM = "8523", szSMSTEXT = "NAP &lt;U&gt;", nSALEVALUE = 50000, nONCASH = 5000 },
		};
		public string szCOUNTRY = "ID";	// the country the stand-in finds for every device address (REQ_GET_CONTRYCODE)
		public Dictionary<string, PPCard> cards = new Dictionary<string, PPCard>	// by serial number
		{
			["11112222"] = new PPCard { szTYPE = "ONCASH", szCODE = "9876", nVALUE = 5000 },
		};
	}

	public static class StoreInfo
	{
		public static void Add(InfoServer info, State st)
		{
			Dictionary<int, PacketServer.Handler> h = info.net.handlers;

			// 4086 S_INFO_SHOPINFO3 -> 4087: the user's gold, the items, the SMS packages
			h[4086] = (s, b) =>
			{
				Account a = info.Check(s, b, 4086);
				if (a == null) return;
				ByteBuffer o = new ByteBuffer();
				PKMAKER.make_Long(o, State.Hi(a.nGOLD));
				PKMAKER.make_Long(o, State.Lo(a.nGOLD));
				PKMAKER.make_Long(o, st.shop.Count);
				st.shop.ForEach(x => x.get(o));
				PKMAKER.make_Long(o, 0);	// puzzle items
				PKMAKER.make_Long(o, st.sms.Count);
				st.sms.ForEach(x => x.get(o));
				PKMAKER.make_Long(o, 0);	// transactions
				PKMAKER.make_Long(o, 0);	// prepaid card list
				s.Send(4087, o);
			};
			// 4034 S_INFO_REFRESHMINIUSERINFO -> 4035
			h[4034] = (s, b) =>
			{
				Account a = info.Check(s, b, 4034);
				if (a == null) return;
				ByteBuffer o = new ByteBuffer();
				InfoServer.MiniProfile(a).get(o);
				s.Send(4035, o);
			};
			// 4088 S_INFO_REQSAVEINAPPLOG -> 4089: the order waits for its receipt check
			h[4088] = (s, b) =>
			{
				Account a = info.Check(s, b, 4088);
				if (a == null) return;
				PKMAKER.get_String(b);
				PKMAKER.get_String(b);
				IabOrder r = new IabOrder { szORDERID = PKMAKER.get_String(b), szPACKAGE = PKMAKER.get_String(b), szPRODUCTID = PKMAKER.get_String(b),
					szTOKEN = Encoding.UTF8.GetString(PKMAKER.get_ByteArray(b)) };
				lock (st) if (!a.iab.Any(x => x.szORDERID == r.szORDERID)) a.iab.Add(r);
				s.Send(4089);
			};
			// 4081 S_INFO_IABPENDINGCHECK -> 4082: of the orders still owned on the device, those already credited (to consume)
			h[4081] = (s, b) =>
			{
				Account a = info.Check(s, b, 4081);
				if (a == null) return;
				PKMAKER.get_String(b);
				int n = PKMAKER.get_Long(b);
				List<string> l = new List<string>();
				for (int i = 0; i < n; i++) l.Add(PKMAKER.get_String(b));
				lock (st) l = l.Where(x => a.iab.Any(r => r.bCredited && r.szORDERID == x)).ToList();
				ByteBuffer o = new ByteBuffer();
				PKMAKER.make_Long(o, l.Count);
				l.ForEach(x => new stINFO_STRING { szVALUE = x }.get(o));
				s.Send(4082, o);
			};
		}

		// the store's web endpoints
		public static void AddPages(WebServer w, State st)
		{
			Account User(string szID, string szSID) { Account a = st.Find(szID); return a != null && a.szSID.Length > 0 && a.szSID == szSID ? a : null; }
			stINFO_GOLDITEMSALE Item(string szCode, int nType) => st.shop.FirstOrDefault(x => x.szCODE == szCode && x.nITEMTYPE == nType);

			// 0 bought, 101 no such item, 102 no such user, 104 not enough cash
			w.handlers["REQ_GOLDITEM_BUY"] = (q, r) =>
			{
				Account a = User(q["userid"], q["sid"]);
				stINFO_GOLDITEMSALE it = Item(q["p_bi"], 0);
				if (a == null) return "102";
				if (it == null) return "101";
				lock (st)
				{
					if (a.nCASH < it.nONCASH) return "104";
					a.nCASH -= it.nONCASH;
					a.nGOLD += (long)it.nHGOLD * 100000000 + it.nLGOLD;
				}
				return "0";
			};
			// a prepaid card: 0 its value added to the cash, 1 wrong serial or code, 2 already used
			WebServer.Handler card = (q, r) =>
			{
				Account a = st.Find(q["napId"]);
				if (a == null || q["napSerial"] == null) return "1|no such user";
				lock (st)
				{
					if (!st.cards.TryGetValue(q["napSerial"], out PPCard c) || c.szCODE != q["napCardCode"] || c.szTYPE != (q["napCardType"] ?? "ONCASH")) return "1|wrong card";
					if (c.bUsed) return "2|card used";
					c.bUsed = true;
					a.nCASH += c.nVALUE;
				}
				return "0|ok";
			};
			w.handlers["REQ_PPCARD_MULTI"] = w.handlers["REQ_PPCARD_PUBLIC"] = card;
			// the receipt check page: a logged order with the same product and token is credited once
			// (0 credited, 1 unknown order, 2 already credited, 3 wrong user)
			w.handlers["REQ_IAB_CONFIRM"] = (q, r) =>
			{
				string[] o = (q["orderId"] ?? "").Split('.');
				lock (st)
				{
					Account a = st.accounts.Values.FirstOrDefault(x => x.szSID.Length > 0 && x.szSID == q["sid"]);
					if (a == null) return "3";
					IabOrder rec = a.iab.FirstOrDefault(x => x.szORDERID == (o.Length > 1 ? o[1] : o[0]) && x.szPRODUCTID == q["productid"] && x.szTOKEN == q["product_token"] && x.szPACKAGE == q["package"]);
					stINFO_GOLDITEMSALE it = rec == null ? null : Item(rec.szPRODUCTID.Substring(Math.Min(3, rec.szPRODUCTID.Length)), 2);	// "g" + game code + item code
					if (it == null) return "1";
					if (rec.bCredited) return "2";
					rec.bCredited = true;
					a.nGOLD += (long)it.nHGOLD * 100000000 + it.nLGOLD;
				}
				return "0";
			};
		}
	}
}
