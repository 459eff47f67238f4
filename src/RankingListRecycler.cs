using UnityEngine;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// RoomListRecycler over LinkRankingInfo for the ranking scroll view: rows are keyed by nGOLDRANK,
/// a window of enabled rows from linkStartPoint is shown, and the grid objects stay packed in front.
/// </summary>
public class RankingListRecycler
{
	public delegate void OnDeleteObjectEventHandler(GameObject obj);
	public delegate void OnBreakObjectEventHandler(GameObject obj);

	const int MAX_OBJECTS = 500;
	List<LinkRankingInfo> objectList;
	List<LinkRankingInfo> linkList;
	public int linkStartPoint;	// 0 base, -1 = none
	GameObject[] GridObjects;

	public event OnDeleteObjectEventHandler onDeleteObjectEventHandler;
	public event OnBreakObjectEventHandler onBreakObjectEventHandler;

	public RankingListRecycler(int totalObjectsAtStart)
	{
		objectList = new List<LinkRankingInfo>(totalObjectsAtStart);
		for (int i = 0; i < totalObjectsAtStart; ++i)
			objectList.Add(new LinkRankingInfo());
		ResetLink();
		GridObjects = new GameObject[MAX_OBJECTS];
		ResetGridObjects();
	}

	// reuses the first free entry, or grows the pool
	public LinkRankingInfo nextFree
	{
		get
		{
			LinkRankingInfo result = objectList.FirstOrDefault(item => item.active == -1);
			if (result == null)
			{
				result = new LinkRankingInfo();
				objectList.Add(result);
			}
			result.active = 0;
			return result;
		}
	}

	void freeObject(LinkRankingInfo info)
	{
		if (info != null)
			info.Reset();
	}

	// 그리드에 출력되는 오브젝트만 관리
	public void ResetGridObjects()
	{
		for (int i = 0; i < MAX_OBJECTS; ++i)
			GridObjects[i] = null;
	}

	public void SetGridObject(int index, GameObject obj)
	{
		if (index < 0 || index >= MAX_OBJECTS)
		{
			Debug.Log("RankingListRecycler:SetGridObject, #ERROR index=" + index);
			return;
		}
		GridObjects[index] = obj;
	}

	public GameObject GetGridObject(int index)
	{
		if (index < 0 || index >= MAX_OBJECTS)
		{
			Debug.Log("RankingListRecycler:GetGridObject, #ERROR index=" + index);
			return null;
		}
		return GridObjects[index];
	}

	// removes the first match and shifts the rest down, keeping the array packed
	void DeleteGridObject(GameObject obj)
	{
		for (int i = 0; i < MAX_OBJECTS; ++i)
		{
			if (GridObjects[i] != obj)
				continue;
			for (int j = i + 1; j < MAX_OBJECTS; ++j)
				GridObjects[j - 1] = GridObjects[j];
			GridObjects[MAX_OBJECTS - 1] = null;
			break;
		}
	}

	public int GetEntryGridObjects()
	{
		int count = 0;
		while (count < MAX_OBJECTS && GridObjects[count] != null)
			++count;
		return count;
	}

	// grid objects no link uses are dropped; returns how many
	public int AutoRefreshGridObjects()
	{
		List<GameObject> unused = new List<GameObject>();
		for (int i = 0; i < MAX_OBJECTS && GridObjects[i] != null; ++i)
		{
			GameObject obj = GridObjects[i];
			if (!linkList.Any(link => link.linkObject == obj))
				unused.Add(obj);
		}
		foreach (GameObject obj in unused)
		{
			DeleteGridObject(obj);
			if (onDeleteObjectEventHandler != null)
				onDeleteObjectEventHandler(obj);
		}
		return unused.Count;
	}

	public void ResetLink()
	{
		if (linkList != null)
		{
			for (int i = 0; i < linkList.Count; i++)
				freeObject(linkList[i]);
		}
		linkList = new List<LinkRankingInfo>();
		linkStartPoint = -1;
	}

	public int AddLink(LinkRankingInfo info)
	{
		if (info == null)
			return 0;
		linkList.Add(info);
		return linkList.Count - 1;
	}

	public void DelLink(int rankNo)
	{
		LinkRankingInfo info = FindLink(rankNo);
		if (info == null)
			return;
		linkList.Remove(info);
		freeObject(info);
	}

	public LinkRankingInfo FindLink(int rankNo)
	{
		for (int i = 0; i < linkList.Count; i++)
		{
			LinkRankingInfo info = linkList[i];
			if (info.rankingInfo != null && info.rankingInfo.nGOLDRANK == rankNo)
			{
				info.tempFindIndex = i;
				return info;
			}
		}
		return null;
	}

	public int GetEntryLink()
	{
		return linkList.Count;
	}

	public int GetShowEntryLink()
	{
		return linkList.Count(link => link.bEnable && link.bShow);
	}

	public LinkRankingInfo GetLinkInfoOfIndex(int index)
	{
		if (index >= 0 && index < linkList.Count)
			return linkList[index];
		Debug.Log("RankingListRecycler:GetLinkInfoOfIndex, #ERROR index=" + index);
		return null;
	}

	public int GetIndexOfLink(LinkRankingInfo info)
	{
		if (info == null)
		{
			Debug.Log("RankingListRecycler:GetIndexOfLink, #ERROR info == null");
			return -1;
		}
		return linkList.IndexOf(info);
	}

	// show index 에 의해 LinkRankingInfo 리턴
	public LinkRankingInfo GetRoomInfoOfShowIndex(int index)
	{
		if (linkStartPoint == -1)
			return null;
		int showIndex = 0;
		for (int i = linkStartPoint; i < linkList.Count; i++)
		{
			if (!linkList[i].bShow)
				continue;
			if (showIndex == index)
				return linkList[i];
			++showIndex;
		}
		return null;
	}

	// with no start point every enabled row is in view
	public bool isShowArea(LinkRankingInfo info)
	{
		if (!info.bEnable)
			return false;
		if (linkStartPoint < 0)
			return true;
		return linkList.IndexOf(info) >= linkStartPoint;
	}

	// a row going away that is the start: the start moves to the next enabled row, else the previous one
	public int AutoRepositionStartPoint(LinkRankingInfo info)
	{
		if (linkStartPoint >= 0 && linkStartPoint < linkList.Count && linkList[linkStartPoint] == info)
		{
			int start = linkStartPoint;
			linkStartPoint = GetNextEnableIndex(start);
			if (linkStartPoint == -1)
				linkStartPoint = GetBackEnableIndex(start);
		}
		return linkStartPoint;
	}

	public bool isFirstStartPoint()
	{
		return GetBackEnableIndex(linkStartPoint) == -1;
	}

	int GetNextEnableIndex(int cur)
	{
		for (int i = cur + 1; i < linkList.Count; ++i)
			if (linkList[i].bEnable)
				return i;
		return -1;
	}

	int GetBackEnableIndex(int cur)
	{
		for (int i = cur - 1; i >= 0; --i)
			if (linkList[i].bEnable)
				return i;
		return -1;
	}

	// enabled rows after cur (cur excluded), at most maxCount
	public int GetNextEnableCountOnMax(int cur, int maxCount)
	{
		int count = 0;
		for (int i = cur + 1; i < linkList.Count && count < maxCount; ++i)
			if (linkList[i].bEnable)
				count++;
		return count;
	}

	public int GetBackEnableCountOnMax(int cur, int maxCount)
	{
		int count = 0;
		for (int i = cur - 1; i >= 0 && count < maxCount; --i)
			if (linkList[i].bEnable)
				count++;
		return count;
	}

	// the start moves only when count enabled rows lie that way
	public int MoveNextLikeStartPoint(int count)
	{
		int index = StepEnable(linkStartPoint, count, 1);
		if (index != -1)
			linkStartPoint = index;
		return linkStartPoint;
	}

	public int MoveBackLikeStartPoint(int count)
	{
		int index = StepEnable(linkStartPoint, count, -1);
		if (index != -1)
			linkStartPoint = index;
		return linkStartPoint;
	}

	// index of the count-th enabled row from start in direction dir, -1 when there is none
	int StepEnable(int start, int count, int dir)
	{
		if (start == -1)
		{
			Debug.Log("RankingListRecycler:StepEnable, #ERROR linkStartPoint == -1");
			return -1;
		}
		if (count <= 0)
			return -1;
		for (int i = start + dir; i >= 0 && i < linkList.Count; i += dir)
		{
			if (linkList[i].bEnable && --count <= 0)
				return i;
		}
		return -1;
	}

	// true when moving moveCount rows still leaves maxCount enabled rows to fill the page
	public bool CheckNextEnableRoomInfos(int moveCount, int maxCount)
	{
		return CheckPage(StepEnable(linkStartPoint, moveCount, 1), maxCount);
	}

	public bool CheckBackEnableRoomInfos(int moveCount, int maxCount)
	{
		return CheckPage(StepEnable(linkStartPoint, moveCount, -1), maxCount);
	}

	bool CheckPage(int start, int maxCount)
	{
		if (start == -1)
			return false;
		int count = 0;
		for (int j = start; j < linkList.Count; ++j)
			if (linkList[j].bEnable && ++count >= maxCount)
				return true;
		return false;
	}

	void BreakShow(LinkRankingInfo info)
	{
		if (!info.bShow)
			return;
		info.bShow = false;
		if (onBreakObjectEventHandler != null)
			onBreakObjectEventHandler(info.linkObject);
		info.linkObject = null;
	}

	// startPoint 기준 앞은 숨기고 뒤는 보이게 셋팅 한다.
	public void CalcStartPoint(int startPoint)
	{
		if (linkList.Count == 0 || startPoint == -1)
			return;
		for (int i = 0; i < startPoint && i < linkList.Count; ++i)
			BreakShow(linkList[i]);
		for (int i = startPoint; i < linkList.Count; ++i)
		{
			if (linkList[i].bEnable)
			{
				linkList[i].bShow = true;
				linkList[i].bReadyUpdate = true;
			}
		}
	}
}
