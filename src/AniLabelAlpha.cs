using UnityEngine;

/// <summary>
/// Fades a label's alpha from nFrom to nTo (0..255) over fTime seconds, tinted r,g,b; used for
/// blinking clocks with SetLoop(0).
/// </summary>
public class AniLabelAlpha : AniBase
{
	private UILabel		_lb;
	private int			_nFrom;
	private int			_nTo;
	private Color		_color;

	public void Setting(UILabel lb, int nFrom, int nTo, float fTime, int r, int g, int b)
	{
		_lb = lb;
		_nFrom = nFrom;
		_nTo = nTo;
		_fTime = fTime;
		_color = new Color(r / 255f, g / 255f, b / 255f, nFrom / 255f);
	}

	public void Start(float fDelay) { _start(fDelay, false); }

	protected override void Apply(float fRate)
	{
		if (_lb == null) return;
		_lb.color = new Color(_color.r, _color.g, _color.b, (_nFrom + (_nTo - _nFrom) * fRate) / 255f);
	}

	protected override void Hide()
	{
		if (_lb != null) _lb.enabled = false;
	}
}
