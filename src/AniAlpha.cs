using UnityEngine;

/// <summary>
/// Fades a sprite's alpha from nFrom to nTo (0..255) over fTime seconds, tinted r,g,b.
/// </summary>
public class AniAlpha : AniBase
{
	private UISprite	_spr;
	private int			_nFrom;
	private int			_nTo;
	private Color		_color;

	public void Setting(UISprite spr, int nFrom, int nTo, float fTime, int r, int g, int b)
	{
		_spr = spr;
		_nFrom = nFrom;
		_nTo = nTo;
		_fTime = fTime;
		_color = new Color(r / 255f, g / 255f, b / 255f, nFrom / 255f);
	}

	public void Start(float fDelay, bool bHideEnd = false) { _start(fDelay, bHideEnd); }

	protected override void Apply(float fRate)
	{
		if (_spr == null) return;
		_spr.color = new Color(_color.r, _color.g, _color.b, (_nFrom + (_nTo - _nFrom) * fRate) / 255f);
	}

	protected override void Hide()
	{
		if (_spr != null) _spr.enabled = false;
	}
}
