// Stand-in for the game's servers: the accounts and settings they hold in memory.
using System;
using System.Collections.Generic;
using System.Linq;

namespace StandIn
{
	public partial class Account
	{
		public string szID, szPWD, szEMAIL, szNICK = "", szPHOTO = "", szSID = "", szFBID = "";
		public int nSEX = 1, nLEVEL = 1;
		public long nGOLD = 100000000;	// shown as /100
	}

	public partial class State
	{
		public int nServerState = 0;			// config page: 0 open, else the message box and quit; -1 answers nothing
		public string szServerMsg = "OK";
		public string szVersion = "Y";			// REQ_CHECK_VERSION answer
		public int nHttpPort, nInfoPort, nGamePort;
		public Dictionary<string, Account> accounts = new Dictionary<string, Account>();
		public List<stINFO_CHANNELLIST> channels = new List<stINFO_CHANNELLIST>();

		public Account Find(string szID)
		{
			lock (this) return szID != null && accounts.TryGetValue(szID.ToLower(), out Account a) ? a : null;
		}

		public Account Add(string szID, string szPWD, string szEMAIL)
		{
			lock (this) return accounts[szID.ToLower()] = new Account { szID = szID.ToLower(), szPWD = szPWD, szEMAIL = szEMAIL };
		}

		public string NewSession(Account a)
		{
			return a.szSID = "S" + Guid.NewGuid().ToString("N").Substring(0, 16);
		}

		public List<Account> Ranking()
		{
			lock (this) return accounts.Values.OrderByDescending(a => a.nGOLD).Take(20).ToList();
		}

		public static int Hi(long n) { return (int)(n / 100000000); }
		public static int Lo(long n) { return (int)(n % 100000000); }
	}
}
