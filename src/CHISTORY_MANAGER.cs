/*
 * Keeps an ordered list of stHistory records, plus a replay cursor and a play flag, for stepping
 * back and forth through those records. Push_History appends records and Pop_History takes them
 * off the end. Start_HistoryPlay moves the cursor, which it always leaves between 0 and the record
 * count. Clear empties the list and resets both the cursor and the flag.
 */
using System.Collections.Generic;
using System;

public class CHISTORY_MANAGER
{
	private bool						_bPlay;
	private int							_nPlayHistory_Pos;
	private List<stHistory> _ListHistoty;

	public CHISTORY_MANAGER()
	{
		this._ListHistoty = new List<stHistory>();
	}

	/// <summary>
	/// Picks a target from nType and the current cursor, then clamps it to 0..Count. With 5
	/// records, H_NEXT from 5 gives 6, which is clamped back to 5, and H_BACK from 0 stays at 0. An
	/// unlisted nType sends the cursor to 0.
	/// </summary>
	public int Start_HistoryPlay(int nType)
	{
        int position = 0;

		switch(nType)
		{
			case (int)HISTOTYPE.H_BEGIN:	//처음
                position = 0;
				break;
			case (int)HISTOTYPE.H_BACK:		//1수뒤
                position = this._nPlayHistory_Pos - 1;
				break;
			case (int)HISTOTYPE.H_NEXT:		//1수전
                position = this._nPlayHistory_Pos + 1;
				break;
			case (int)HISTOTYPE.H_END:		//끝까지
                position = this._ListHistoty.Count;
				break;
		}


        int lastPos = this._ListHistoty.Count;
        position = (position <= 0) ? 0 : position;
        position = (position >= lastPos) ? lastPos : position;

        this._nPlayHistory_Pos = position;

        return this._nPlayHistory_Pos;
	}

	public void Clear()
	{
		this._ListHistoty.Clear();
		this.Stop_HistoryPlay();
	}

	public bool Push_History(stHistory pHis)
	{
		if( pHis == null ) return false;
		this._ListHistoty.Add(pHis);
		return true;
	}

	public stHistory Get_History(int idx)
	{
		// An out-of-range index, including any index on an empty list, returns null instead of
		// throwing.
		if( idx < 0 || idx >= this._ListHistoty.Count ){ return null; }
		return this._ListHistoty[idx];
	}

	public stHistory Pop_History()
	{
        if (this._ListHistoty.Count == 0)
            return null;

		stHistory his = this._ListHistoty[this._ListHistoty.Count-1];
		this._ListHistoty.Remove(his);
		
		return his;
	}

	public void Stop_HistoryPlay()
	{
		this._bPlay = false;
		this._nPlayHistory_Pos = 0;
	}
	public bool is_Play() { return this._bPlay; }
	public void Set_Play(bool bPlay) { this._bPlay = bPlay; }
	public int Get_HistorySize() { return this._ListHistoty.Count; }
	public int Get_PlayHistory_Pos() { return this._nPlayHistory_Pos; }
	/// <summary>
	/// Negative positions are ignored, and the value is not clamped to the record count.
	/// </summary>
	public void Set_History_Pos(int nPos){ if( nPos >=0 ){ this._nPlayHistory_Pos = nPos; }}
}
