/*
 * Owns the list of move markers and tracks which marker sprite was last matched. MakePoint creates
 * and adds markers, Find_Image records the cell of a matching sprite, and Clear deletes all marker
 * sprites and resets the selection to (-1, -1).
 */
using System.Collections.Generic;

public class CMOVEPOINT_MANAGER
{
	private List<CMOVEPOINT>		_ListObject;
	private bool					_bSelected;
	private Point			_ptSelected_Pos;
	private UISprite				_sprSelected;
	
	public CMOVEPOINT_MANAGER()
	{
		this._ListObject = new List<CMOVEPOINT>();
	}

	public Point Get_SelectedPos() 
	{
		return this._ptSelected_Pos;
	}

	/// <summary>
	/// A marker is added only when MovePoint_Init reports success.
	/// </summary>
	public bool MakePoint(int nCol, int nRow, int nEat, bool bKing = false)
	{
        var movePoint = new CMOVEPOINT();

		if(movePoint.MovePoint_Init(nCol, nRow, nEat, bKing))
		{
			this._ListObject.Add(movePoint);
			return true;
		}
	
		return false;
	}

	/// <summary>
	/// Scans every marker, and if several share the sprite, the last match sets the position. With
	/// no match, the position becomes (-1, -1), which Get_SelectedPos then returns.
	/// </summary>
	public bool Find_Image(UISprite sprFind)
	{
		bool bFind = false;
		for(int i = 0 ; i < this._ListObject.Count ; i++ )
		{
			if(this._ListObject[i].GetSprite() == sprFind)
			{
				bFind = true;
				this._ptSelected_Pos = (Point)(this._ListObject[i].GetPos());
				this._sprSelected = sprFind;
			}
		}

		this._bSelected = bFind;
		if(this._bSelected == false)
		{
			this._ptSelected_Pos.x = -1;
			this._ptSelected_Pos.y = -1;
			this._sprSelected = null;
		}

		return this._bSelected;
	}
	
	public void Clear()
	{
		this._bSelected = false;
		this._ptSelected_Pos.x = -1f;
		this._ptSelected_Pos.y = -1f;
		this._sprSelected = null;
		for(int i = 0 ; i < this._ListObject.Count ; i++ )
		{			
			FUNCTION.Del_spr(this._ListObject[i].GetSprite());
		}

		this._ListObject.Clear();

		FUNCTION.Del_spr(this._sprSelected);
	}
}
