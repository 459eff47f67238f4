using UnityEngine;

/// <summary>
/// Moves a sprite in a straight line between two screen points over fTime seconds. With
/// bBoardFrom the start point is a board square (col,row) and is turned into its screen point.
/// At the end, a non-empty message name is sent to the GameMain object.
/// </summary>
public class AniLineMove : AniBase
{
	private UISprite	_spr;
	private Point		_ptFrom;
	private Point		_ptTo;
	private string		_szEndMsg = string.Empty;

	public void Setting(UISprite spr, Point ptFrom, Point ptTo, float fTime, bool bBoardFrom)
	{
		_spr = spr;
		_ptFrom = bBoardFrom ? FUNCTION.Get_BoardPos(ptFrom) : ptFrom;
		_ptTo = ptTo;
		_fTime = fTime;
	}

	public void Start(float fDelay = 0f, bool bHideEnd = false, string szEndMsg = "")
	{
		_start(fDelay, bHideEnd);
		_szEndMsg = szEndMsg;
	}

	protected override void Apply(float fRate)
	{
		if (_spr == null) return;
		FUNCTION.Set_SprPos(_spr, new Point(_ptFrom.x + (_ptTo.x - _ptFrom.x) * fRate, _ptFrom.y + (_ptTo.y - _ptFrom.y) * fRate));
	}

	protected override void OnEnd()
	{
		if (_szEndMsg.Length > 0 && GameMain._objGameMain != null)
			GameMain._objGameMain.SendMessage(_szEndMsg);
	}

	protected override void Hide()
	{
		if (_spr != null) _spr.enabled = false;
	}
}
