using UnityEngine;

/// <summary>
/// Resizes a sprite from (fW0,fH0) to (fW1,fH1) over fTime seconds. A non-zero nEndW/nEndH is
/// the size left when the step ends; bHideEnd hides the sprite then.
/// </summary>
public class AniScale : AniBase
{
	private UISprite	_spr;
	private float		_fW0, _fH0, _fW1, _fH1;
	private int			_nEndW, _nEndH;

	public void Setting(UISprite spr, float fW0, float fH0, float fW1, float fH1, float fTime, int nEndW, int nEndH, bool bHideEnd)
	{
		_spr = spr;
		_fW0 = fW0; _fH0 = fH0;
		_fW1 = fW1; _fH1 = fH1;
		_fTime = fTime;
		_nEndW = nEndW; _nEndH = nEndH;
		_bHideEnd = bHideEnd;
	}

	public void start(float fDelay) { _start(fDelay, _bHideEnd); }

	protected override void Apply(float fRate)
	{
		if (_spr == null) return;
		if (fRate >= 1f && _nEndW > 0 && _nEndH > 0)
			FUNCTION.Set_SprSize(_spr, new Point(_nEndW, _nEndH));
		else
			FUNCTION.Set_SprSize(_spr, new Point(_fW0 + (_fW1 - _fW0) * fRate, _fH0 + (_fH1 - _fH0) * fRate));
	}

	protected override void Hide()
	{
		if (_spr != null) _spr.enabled = false;
	}
}
