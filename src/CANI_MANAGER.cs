using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Runs the animation steps queued per widget (GameMain._g_AniMgr, _g_LoopAniMgr for sprites,
/// _g_AniLabelMgr for labels). Each AddAni adds up to three steps that run side by side on their
/// own start times; a widget is playing while any of its steps is unfinished.
/// </summary>
public class CANI_MANAGER
{
	private class stANI
	{
		public Component	target;
		public List<AniBase>	lStep = new List<AniBase>();
	}

	private List<stANI> _ListAni = new List<stANI>();

	public void AddAni(Component target, AniBase ani1, AniBase ani2 = null, AniBase ani3 = null)
	{
		stANI info = new stANI();
		info.target = target;
		if (ani1 != null) info.lStep.Add(ani1);
		if (ani2 != null) info.lStep.Add(ani2);
		if (ani3 != null) info.lStep.Add(ani3);
		_ListAni.Add(info);
	}

	public bool IsPlaying(Component target)
	{
		for (int i = 0; i < _ListAni.Count; i++)
			if (_ListAni[i].target == target) return true;
		return false;
	}

	// 해당 위젯의 애니메이션 중지 (현재 상태 유지)
	public void Stop(Component target)
	{
		_ListAni.RemoveAll(a => a.target == target);
	}

	/// <summary>
	/// Drops every queued step; with bEnd each step first jumps to its last state.
	/// </summary>
	public void clear(bool bEnd)
	{
		if (bEnd)
		{
			for (int i = 0; i < _ListAni.Count; i++)
				if (_ListAni[i].target != null)
					_ListAni[i].lStep.ForEach(s => s.End());
		}
		_ListAni.Clear();
	}

	public void Process(float fNow)
	{
		// 끝난 단계에서 메시지가 목록을 바꿀 수 있으므로 사본으로 돈다
		foreach (stANI info in _ListAni.ToArray())
		{
			if (info.target != null)
				info.lStep.RemoveAll(s => s.Process(fNow));
		}
		// 삭제된 위젯과 끝난 애니메이션은 버림
		_ListAni.RemoveAll(a => a.target == null || a.lStep.Count == 0);
	}
}
