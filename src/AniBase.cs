using UnityEngine;

/// <summary>
/// One timed step of a widget animation (AniAlpha, AniScale, AniLineMove, AniLabelAlpha), run by
/// CANI_MANAGER on GameMain._fSysTime. A step waits for its start time, then Apply gets the rate
/// 0..1; a loop count of 0 repeats forever.
/// </summary>
public abstract class AniBase
{
	protected float	_fStart		= -1f;
	protected float	_fTime		= 0f;
	protected int	_nLoop		= 1;
	protected bool	_bHideEnd	= false;

	public void SetLoop(int nLoop) { _nLoop = nLoop; }

	protected void _start(float fDelay, bool bHideEnd)
	{
		_fStart = GameMain._fSysTime + fDelay;
		_bHideEnd = bHideEnd;
	}

	// 끝나면 true
	public bool Process(float fNow)
	{
		if (_fStart < 0f || fNow < _fStart) return false;

		float fRate = (_fTime <= 0f) ? 1f : (fNow - _fStart) / _fTime;
		if (fRate < 1f)
		{
			Apply(fRate);
			return false;
		}

		if (_nLoop == 0 || --_nLoop > 0)
		{
			Apply(1f);
			_fStart = fNow;
			return false;
		}
		End();
		return true;
	}

	// 마지막 상태로
	public void End()
	{
		Apply(1f);
		if (_bHideEnd) Hide();
		OnEnd();
	}

	protected virtual void OnEnd() { }

	protected abstract void Apply(float fRate);
	protected abstract void Hide();
}
