using System.Collections.Generic;

/// <summary>
/// State of the make-room dialogs: name, password, seats, rules and stake, the stake table and the room items.
/// gPTBuffer.req_MakeRoom / req_MakeRoom99 turn it into S_GAMEROOMCREATE / S_GAMEROOMCREATEEXT.
/// </summary>
public class stMAKEROOM
{
	public bool bisCreated;
	public string szName;
	public string szPrivateNo;
	public int nMaxUser;
	public bool bOpen;
	public bool bIpblock;
	public int nRule1;
	public int nRule2;
	public int nRule3;
	public int nRule4;
	public int nRule5;
	// stake as one value; req_MakeRoom splits it into hi/lo
	public long nMoney;
	// extension values of S_GAMEROOMCREATEEXT (buy-in hi/lo)
	public int nValue1;
	public int nValue2;
	public ANTE csANTE = new ANTE();
	public List<stITEM> lItemList = new List<stITEM>();

	public stMAKEROOM()
	{
		clear(false);
	}

	// Resets the chosen settings; bItem also empties the item list (the next R_ITEMLIST refills it).
	public void clear(bool bItem)
	{
		bisCreated = false;
		szName = string.Empty;
		szPrivateNo = string.Empty;
		nMaxUser = 0;
		bOpen = true;
		bIpblock = false;
		nRule1 = nRule2 = nRule3 = nRule4 = nRule5 = 0;
		nMoney = 0;
		nValue1 = nValue2 = 0;
		if (bItem)
			item_clear();
	}

	public void item_clear()
	{
		lItemList.Clear();
	}
}
