/*
 * Keeps a pool of LinkRoomInfo records, an ordered list of linked rooms, a movable start point
 * into that list, and a fixed array of on-screen grid objects. Records handed out by nextFree are
 * linked with AddLink, and DelLink or ResetLink pass them back through freeObject. The start point
 * is set by ResetFindStartPoint, the Move methods or handlers of onAllLinkStepEvent.
 * CalcStartPoint uses it to mark enabled links shown and to hide earlier ones, raising
 * onBreakObjectEventHandler. The Sort methods rebuild the list in a new order and leave
 * linkStartPoint, tempFindIndex and show flags untouched.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public class RoomListRecycler
{
	/// <summary>
	/// Signature for onListRecyclerChanged: the number of pooled records whose active value is -1,
	/// then the pool's total size.
	/// </summary>
	public delegate void ListRecyclerChangedEventHandler(int available, int total);
	/// <summary>
	/// Signature for onAllLinkStepEvent, raised once per link by EventAllLinkStepForSort with nID
	/// set to 1.
	/// </summary>
	public delegate void AllLinkStepEventHandler(int nID, LinkRoomInfo info);
	/// <summary>
	/// Signature for onDeleteObjectEventHandler, raised with each grid object that
	/// AutoRefreshGridObjects drops from GridObjects.
	/// </summary>
	public delegate void OnDeleteObjectEventHandler(GameObject obj);
	/// <summary>
	/// Signature for onBreakObjectEventHandler, raised with a link's linkObject just before
	/// CalcStartPoint hides that link and clears the reference.
	/// </summary>
	public delegate void OnBreakObjectEventHandler(GameObject obj);

    /// <summary>
    /// Capacity of GridObjects and the bound that SetGridObject, GetGridObject and GetShowIndex
    /// check indexes against; the record pool and linkList are not limited by it.
    /// </summary>
    const int MAX_OBJECTS = 500;
    /// <summary>
    /// Pool of records handed out by nextFree; a record with active == -1 counts as free, and
    /// freeObject resets a record in place instead of removing it from this list.
    /// </summary>
    List<LinkRoomInfo> objectList;
	/// <summary>
	/// Within this class it is only written by ResetLink, which sets it back to 0.
	/// </summary>
	public int roomSerial;

    /// <summary>
    /// Ordered list of linked records; every index-based member below (start point, show index,
    /// tempFindIndex) refers to positions in this list, and the Sort methods replace it with a new
    /// list object.
    /// </summary>
    List<LinkRoomInfo> linkList;
    /// <summary>
    /// -1 means no start point is set; ResetLink, EventAllLinkStepForSort and ResetFindStartPoint
    /// set it to -1 before choosing one.
    /// </summary>
    public int linkStartPoint;  // 0 base
                                // List에서 id 슬롯위치에 대한 index
    GameObject[] GridObjects;

    public event ListRecyclerChangedEventHandler onListRecyclerChanged;
    public event AllLinkStepEventHandler onAllLinkStepEvent;
    public event OnDeleteObjectEventHandler onDeleteObjectEventHandler;
    public event OnBreakObjectEventHandler onBreakObjectEventHandler;

    public RoomListRecycler(int totalObjectsAtStart)
    {
        // Pre-fills the pool with totalObjectsAtStart new records before any link exists.
        objectList = new List<LinkRoomInfo>(totalObjectsAtStart);
        for (int i = 0; i < totalObjectsAtStart; ++i)
        {
            LinkRoomInfo item = new LinkRoomInfo();
            objectList.Add(item);
        }

        // ResetLink must run before any other method, because linkList is still null and lock
        // (linkList) throws on null; with a null list it skips the freeing loop and only creates
        // the list and clears the start point.
        ResetLink();

        GridObjects = new GameObject[MAX_OBJECTS];
        ResetGridObjects();
    }

    public void Clear()
    {
        // Neither list's records are passed to freeObject and no event is raised; linkStartPoint
        // and GridObjects are left as they are.
        linkList.Clear();
        objectList.Clear();
    }

    void fireRecycledEvent()
    {
        // The free count is computed only when a handler is attached, since it scans the whole
        // pool.
        if (onListRecyclerChanged != null)
        {
            IEnumerable<LinkRoomInfo> existing = objectList.Where(item => item.active == -1);
            onListRecyclerChanged(existing.Count(), objectList.Count);
        }
    }

    /// <summary>
    /// Hands out the first pooled record with active == -1, or appends a new one when none is free.
    /// Marking it active = 0 before the event fires means the reported free count already excludes
    /// it. Example: a pool of 3 with one free record returns that record and handlers see (0, 3);
    /// the next call appends a fourth and handlers see (0, 4).
    /// </summary>
    public LinkRoomInfo nextFree
    {
        get
        {
            var result = objectList.Where(item => item.active == -1).FirstOrDefault();
            if (result == null)
            {
                result = new LinkRoomInfo();
                objectList.Add(result);
            }
            result.active = 0;
            fireRecycledEvent();
            return result;
        }
    }

    public void freeObject(LinkRoomInfo objectToFree)
    {
        // Null is ignored without raising the event; otherwise the record stays in objectList, and
        // whether nextFree can hand it out again depends on the active value Reset leaves.
        if (objectToFree == null) return;
        objectToFree.Reset();
        fireRecycledEvent();
    }

    /// <summary>
    /// 그리드에 출력되는 정보만 관리
    /// </summary>
    public void ResetGridObjects()
    {
        // Clears every slot without raising onDeleteObjectEventHandler, so the GameObjects
        // themselves are left to the caller.
        for (int i = 0; i < MAX_OBJECTS; ++i)
        {
            GridObjects[i] = null;
        }
    }
    public void SetGridObject(int index, GameObject obj)
    {
        // Out-of-range indexes are logged and ignored instead of throwing.
        if (index < 0 || index >= MAX_OBJECTS)
        {
            Debug.Log("RoomListRecycler:SetGridObject, #ERROR index=" + index);
            return;
        }

        // Writes straight into the slot without shifting, so an object placed after an empty slot
        // is not seen by GetEntryGridObjects or AutoRefreshGridObjects, which stop at the first
        // null.
        GridObjects[index] = obj;
    }
    public GameObject GetGridObject(int index)
    {
        if (index < 0 || index >= MAX_OBJECTS)
        {
            Debug.Log("RoomListRecycler:GetGridObject, #ERROR index=" + index);
            return null;
        }
        return GridObjects[index];
    }
    public void DeleteGridObject(GameObject obj)
    {
        // Removes only the first slot holding obj by shifting every later slot down one and
        // nulling the last, keeping the array packed. Example: [A, B, C, null...] with B removed
        // becomes [A, C, null...]. If obj is absent nothing changes.
        int i;
        for (i = 0; i < MAX_OBJECTS; ++i)
        {
            if (GridObjects[i] == obj)
            {
                for (int j = i + 1; j < MAX_OBJECTS; ++j)
                {
                    GridObjects[j - 1] = GridObjects[j];
                }
                GridObjects[MAX_OBJECTS - 1] = null;
                break;
            }
        }
    }
    /// <summary>
    /// GridObjects에 등록된 갯수 리턴
    /// </summary>
    /// <returns>오브젝트 갯수</returns>
    public int GetEntryGridObjects()
    {
        // Counts the leading run of non-null slots; [A, B, null, D] gives 2.
        int count = 0;
        for (int i = 0; i < MAX_OBJECTS; ++i)
        {
            if (GridObjects[i] != null)
                ++count;
            else
                break;
        }
        return count;
    }
    /// <summary>
    /// free되지 않은 link 검사해서 GridObjects에서 지워준다. 리턴값 = 검사전 GridObjects갯수
    /// </summary>
    public int AutoRefreshGridObjects()
    {
        // Returns the number of grid objects removed. An object is removed when no link in
        // linkList holds it as linkObject. Example: grid [A, B, C] with only A and C linked
        // removes B, leaves [A, C] and returns 1.
        int count = 0;
        List<GameObject> gameObjects = new List<GameObject>();
        // The scan covers only the packed run from slot 0 and stops at the first null.
        for (int i = 0; i < MAX_OBJECTS; ++i)
        {
            GameObject obj = GridObjects[i];
            if (obj == null)
                break;

            bool isUsed = false;
            // link 검사
            lock (linkList)
            {
                for (int j = 0; j < linkList.Count; ++j)
                {
                    if (linkList[j].linkObject == obj)
                    {
                        isUsed = true;
                        break;
                    }
                }
            }
            if (!isUsed)
            {
                gameObjects.Add(obj);
                count++;
            }
        }

        // Deletion waits until the scan is finished because DeleteGridObject shifts slots, which
        // would make the index loop above skip the entry moved into the current slot.
        if (count > 0)
        {
            for (int i = 0; i < gameObjects.Count; ++i)
            {
                DeleteGridObject(gameObjects[i]);
                if (onDeleteObjectEventHandler != null)
                {
                    // The handler runs after the slot has been removed from GridObjects, so it
                    // sees the grid without that object.
                    onDeleteObjectEventHandler(gameObjects[i]);
                }
            }
        }

        return count;
    }


    public void ResetLink()
    {
        // On the first call from the constructor the list is still null and there is nothing to
        // free.
        if (linkList != null)
        {
            lock (linkList)
            {
                for (int i = 0; i < linkList.Count; i++)
                {
                    LinkRoomInfo srd = linkList[i];
                    // Each linked record goes back to the pool, raising onListRecyclerChanged once
                    // per link.
                    freeObject(srd);
                }
            }
        }

        // The list is replaced, not cleared, so code still holding the old list object keeps its
        // entries.
        linkList = new List<LinkRoomInfo>();
        linkStartPoint = -1;
        roomSerial = 0;
	}

    public int AddLink(LinkRoomInfo srd)
    {
        // A null record adds nothing and returns 0; otherwise the record is appended at the end
        // with no duplicate check and its new index is returned.
        if (srd == null)
            return 0;
        lock (linkList)
        {
            linkList.Add(srd);
        }
        return linkList.Count - 1;
    }

    public void DelLink(int roomNo)
    {
        // Looks up by roomInfo.nNO, but when gPTBuffer.GAMECODE is 34 the result is replaced by a
        // lookup on roomInfoExt.nNO.
        LinkRoomInfo srd = FindLink(roomNo);

		if (gPTBuffer.GAMECODE == 34) {
			srd = FindLinkExt(roomNo);
		}

		// Only the first matching link is removed, so later links with the same number stay.
		// Removal shifts later links down one index while linkStartPoint is not adjusted here.
		// AutoRepositionStartPoint compares against linkList[linkStartPoint], so it only
		// recognizes the departing link if called before this removal.
		if (srd != null)
        {
            lock (linkList)
            {
                linkList.Remove(srd);
            }
            freeObject(srd);
        }
    }

    public LinkRoomInfo FindLink(int roomNo)
    {
        // Linear search for the first link whose roomInfo.nNO equals roomNo; a match records its
        // list position in tempFindIndex, which stays correct only until the list is reordered or
        // changed.
        lock (linkList)
        {
            for (int i = 0; i < linkList.Count; i++)
            {
				LinkRoomInfo srd = linkList[i];
                if (srd.roomInfo.nNO == roomNo)
                {
                    srd.tempFindIndex = i;
                    return srd;
                }
            }
        }
        return null;
    }

	public LinkRoomInfo FindLinkExt(int roomNo)
	{
		// Same search as FindLink(int) but on roomInfoExt.nNO, also recording tempFindIndex.
		lock (linkList)
		{
			for (int i = 0; i < linkList.Count; i++)
			{
				LinkRoomInfo srd = linkList[i];
				if (srd.roomInfoExt.nNO == roomNo)
				{
					srd.tempFindIndex = i;
					return srd;
				}
			}
		}
		return null;
	}

	public LinkRoomInfo FindLink(GameObject obj)
    {
        // Matches linkObject against obj with ==, returning the first hit and recording its
        // position in tempFindIndex; passing null returns the first link that has no linkObject.
        lock (linkList)
        {
            for (int i = 0; i < linkList.Count; i++)
            {
                LinkRoomInfo srd = linkList[i];
                if (srd.linkObject == obj)
                {
                    srd.tempFindIndex = i;
                    return srd;
                }
            }
        }
        return null;
    }

	// 전체 카운트 
	public int GetEntryLink()
    {
        // Includes disabled and hidden links, and reads Count without taking the lock.
        return linkList.Count;
    }

	public int GetShowEntryLink()
    {
        // Counts links that are both enabled and shown; after CalcStartPoint these are the enabled
        // links from the start point onward.
        int count = 0;
        lock (linkList)
        {
            for (int i = 0; i < linkList.Count; ++i)
            {
                if (linkList[i].bEnable && linkList[i].bShow)
                    count++;
            }
        }
        return count;
    }

    public LinkRoomInfo GetLinkInfoOfIndex(int index)
    {
        // Only the upper bound is checked; valid indexes run from 0 to Count - 1.
        if (index < linkList.Count)
            return linkList[index];

        Debug.Log("RoomListRecycler:GetLinkInfoOfIndex, #ERROR index=" + index);
        return null;
    }

    public int GetIndexOfLink(LinkRoomInfo info)
    {
        if (info == null)
        {
            Debug.Log("RoomListRecycler:GetIndexOfLink, #ERROR info == null");
            return -1;
        }

        // Matches by reference and returns -1 when the record is not in the list.
        lock (linkList)
        {
            for (int i = 0; i < linkList.Count; ++i)
            {
                if (linkList[i] == info)
                    return i;
            }
        }
        return -1;
    }

    public void EventAllLinkStepForSort()
    {
        // The start point is cleared first so a handler can assign the public linkStartPoint; if
        // no handler does, it falls back to 0, even for an empty list. The event is invoked
        // without a null check, so a handler must be attached before calling. Handlers run while
        // the lock is held.
        lock (linkList)
        {
            linkStartPoint = -1;
            for (int i = 0; i < linkList.Count; ++i)
            {
                // tempFindIndex is refreshed to the link's current position before the handler
                // sees it.
                linkList[i].tempFindIndex = i;
                onAllLinkStepEvent(1, linkList[i]);
            }
            if (linkStartPoint == -1)
                linkStartPoint = 0;
        }
    }

    // startPoint에서 show인 것들의 index 를 리턴
    public int GetShowIndex(LinkRoomInfo info)
    {
        // A null info or an unset start point gives 0.
        if (info == null || linkStartPoint == -1)
            return 0;

        // Counts bShow links from linkStartPoint up to, not including, info; bEnable is not
        // checked here. Example: start 2, link 2 shown, 3 hidden, 4 shown, info at 5 gives 2. If
        // info lies before the start or is absent, the loop runs to the end and returns the number
        // of shown links from the start.
        int showIndex = 0;
        lock (linkList)
        {
            for (int i = linkStartPoint; i < linkList.Count; i++)
            {
                if (linkList[i] == info)
                    break;
                if (linkList[i].bShow)
                    showIndex++;
            }
        }
        // An out-of-range result is only logged and is still returned.
        if (showIndex < 0 || showIndex >= MAX_OBJECTS)
        {
            Debug.Log("RoomListRecycler:GetShowIndex, #ERROR index=" + showIndex);
        }

        return showIndex;
    }

    // show index 에 의해 LinkRoomInfo 리턴
    public LinkRoomInfo GetRoomInfoOfShowIndex(int index)
    {
        if (linkStartPoint == -1)
            return null;

        // Inverse of GetShowIndex: walks shown links from the start and returns the one at shown
        // position index. Example: shown links at 2, 4 and 7 with index 1 gives link 4. It returns
        // null when there are fewer shown links or the index is negative.
        int showIndex = 0;
        lock (linkList)
        {
            for (int i = linkStartPoint; i < linkList.Count; i++)
            {
                if (linkList[i].bShow)
                {
                    if (showIndex == index)
                        return linkList[i];
                    ++showIndex;
                }
            }
        }
        return null;
    }

	public bool isShowArea(LinkRoomInfo info)
    {
        // info must not be null, since bEnable is read before any check.
        int start = linkStartPoint;
        if (!info.bEnable)
            return false;
        // With no start point, every enabled link counts as inside the area.
        if (start < 0)
            return true;

        lock (linkList)
        {
            int index = 0;
            // True only when info sits at or after the start point; an enabled link before the
            // start gives false.
            for (int i = start; i < linkList.Count; i++)
            {
                if (linkList[i] == info)
                    return true;
                if (linkList[i].bEnable)
                    ++index;
            }
        }

        return false;
    }

    /// <summary>
    /// This is called when a room is going away. If that room is the current start, the start moves
    /// to the next enabled room, or else to the previous one. If neither exists, no start point
    /// is left.
    /// </summary>
    public int AutoRepositionStartPoint(LinkRoomInfo info)
    {
        // Returns the resulting start point and leaves it unchanged when info is not the current
        // start. Example: enabled links at 1, 4 and 6 with start 4 moves to 6; with start 6 there
        // is no next, so it moves back to 4.
        if (linkStartPoint != -1 && isStartPoint(info))
        {
            int oldStart = linkStartPoint;
            linkStartPoint = GetNextEnableIndex(oldStart);
            if (linkStartPoint == -1)
                linkStartPoint = GetBackEnableIndex(oldStart);
        }
        return linkStartPoint;
    }

    // enable 인 첫번째 link를 시작점으로 잡는다
    public int ResetFindStartPoint()
    {
        // Gives -1 when the list is empty or no link is enabled.
        linkStartPoint = -1;
        lock (linkList)
        {
            for (int i = 0; i < linkList.Count; i++)
            {
                if (linkList[i].bEnable)
                {
                    linkStartPoint = i;
                    break;
                }
            }
        }
        return linkStartPoint;
    }

    public bool isFirstStartPoint()
    {
        // True when no enabled link lies before the start point, which includes start points 0 and
        // -1 because GetBackEnableIndex returns -1 for any cur at or below 0.
        if (GetBackEnableIndex(linkStartPoint) == -1)
            return true;
        return false;
    }

    public bool isStartPoint(LinkRoomInfo info)
    {
        // linkStartPoint must be below Count here, since it indexes the list directly; the match
        // is by reference.
        if (linkStartPoint >= 0 && linkList[linkStartPoint] == info)
            return true;
        return false;
    }

    public bool isShow(int roomNo)
    {
        // Always looks up by roomInfo.nNO, regardless of GAMECODE; a missing or disabled link
        // gives false.
        LinkRoomInfo srd = FindLink(roomNo);
        if (srd != null && srd.bEnable)
            return srd.bShow;
        return false;
    }

    public int GetNextEnableCountOnMax(int cur, int maxCount)
    {
        // Counts enabled links after cur, stopping once maxCount is reached. Example: cur 2,
        // enabled links at 3, 5, 6 and 9 gives 3 with maxCount 3 and 4 with maxCount 10. A cur at
        // or past the last index gives 0, and maxCount at or below 1 gives at most 1.
        int count = 0;
        if (cur < linkList.Count - 1)
        {
            lock (linkList)
            {
                for (int i = cur + 1; i < linkList.Count; ++i)
                {
                    LinkRoomInfo srd = linkList[i];
                    if (srd.bEnable)
                    {
                        count++;
                        if (count >= maxCount)
                            break;
                    }
                }
            }
        }
        return count;
    }

    public int GetBackEnableCountOnMax(int cur, int maxCount)
    {
        // Mirror of GetNextEnableCountOnMax, walking from cur - 1 down to 0; a cur at or below 0
        // gives 0.
        int count = 0;
        if (cur > 0)
        {
            lock (linkList)
            {
                for (int i = cur - 1; i >= 0; --i)
                {
                    LinkRoomInfo srd = linkList[i];
                    if (srd.bEnable)
                    {
                        count++;
                        if (count >= maxCount)
                            break;
                    }
                }
            }
        }
        return count;
    }

    public int MoveNextLikeStartPoint(int count)
    {
        // Moves the start forward by count enabled links, or leaves it where it is when fewer
        // exist. Example: start 0, enabled links at 1, 3 and 4; count 2 gives 3, while count 5
        // keeps 0. A count at or below 0 changes nothing. It returns -1 with a log when no start
        // point is set.
        if (linkStartPoint == -1)
        {
            Debug.Log("RoomListRecycler:MoveNextLikeStartPoint, #ERROR linkStartPoint == -1");
            return -1;
        }

        if (linkStartPoint < linkList.Count - 1 && count > 0)
        {
            lock (linkList)
            {
                for (int i = linkStartPoint + 1; i < linkList.Count; ++i)
                {
                    LinkRoomInfo srd = linkList[i];
                    if (srd.bEnable)
                    {
                        count--;
                        if (count <= 0)
                        {
                            linkStartPoint = i;
                            break;
                        }
                    }
                }
            }
        }
        return linkStartPoint;
    }

    public int MoveBackLikeStartPoint(int count)
    {
        // Mirror of MoveNextLikeStartPoint, stepping back over enabled links; the start stays put
        // when fewer than count enabled links lie before it.
        if (linkStartPoint == -1)
        {
            Debug.Log("RoomListRecycler:MoveBackLikeStartPoint, #ERROR linkStartPoint == -1");
            return -1;
        }

        if (linkStartPoint > 0 && count > 0)
        {
            lock (linkList)
            {
                for (int i = linkStartPoint - 1; i >= 0; --i)
                {
                    LinkRoomInfo srd = linkList[i];
                    if (srd.bEnable)
                    {
                        count--;
                        if (count <= 0)
                        {
                            linkStartPoint = i;
                            break;
                        }
                    }
                }
            }
        }
        return linkStartPoint;
    }

    public bool CheckNextEnableRoomInfos(int moveCount, int maxCount)
    {
        // Read-only test that never changes linkStartPoint. It checks whether moving forward by
        // moveCount enabled links lands on an index that has at least maxCount enabled links from
        // there to the end. Example: start 0 with links 0 to 9 enabled; moveCount 3 lands on 3 and
        // leaves 7 enabled links, so maxCount 5 gives true and 8 gives false.
        int startIndex = linkStartPoint;
        if (startIndex == -1)
        {
            Debug.Log("RoomListRecycler:CheckBackEnableRoomInfos, #ERROR startPoint == -1");
            return false;
        }
        if (startIndex < linkList.Count - 1 && moveCount > 0)
        {
            lock (linkList)
            {
                for (int i = startIndex + 1; i < linkList.Count; ++i)
                {
                    LinkRoomInfo srd = linkList[i];
                    if (srd.bEnable)
                    {
                        moveCount--;
                        if (moveCount <= 0)
                        {
                            startIndex = i;
                            // try to maximize
                            int cnt = 0;
                            // The count starts at the landing index, so the landing link counts
                            // toward maxCount.
                            for (int j = startIndex; j < linkList.Count; ++j)
                            {
                                if (linkList[j].bEnable)
                                {
                                    cnt++;
                                    if (cnt >= maxCount)
                                        return true;
                                }
                            }
                            // A landing spot without enough links ends the search with false;
                            // later spots are not tried.
                            break;
                        }
                    }
                }
            }
        }
        return false;
    }

    public bool CheckBackEnableRoomInfos(int moveCount, int maxCount)
    {
        // Like CheckNextEnableRoomInfos but the move goes backward. The fill count still runs
        // forward from the landing index to the end, so it tests whether maxCount enabled links
        // would follow the earlier start. Example: start 5 with links 0 to 9 enabled; moveCount 2
        // lands on 3, leaving 7 links, so maxCount 7 gives true.
        int startIndex = linkStartPoint;
        if (startIndex == -1)
        {
            Debug.Log("RoomListRecycler:CheckBackEnableRoomInfos, #ERROR startPoint == -1");
            return false;
        }
        if (startIndex > 0 && moveCount > 0)
        {
            lock (linkList)
            {
                for (int i = startIndex - 1; i >= 0; --i)
                {
                    LinkRoomInfo srd = linkList[i];
                    if (srd.bEnable)
                    {
                        moveCount--;
                        if (moveCount <= 0)
                        {
                            startIndex = i;
                            // try to maximize
                            int cnt = 0;
                            for (int j = startIndex; j < linkList.Count; ++j)
                            {
                                if (linkList[j].bEnable)
                                {
                                    cnt++;
                                    if (cnt >= maxCount)
                                        return true;
                                }
                            }
                            break;
                        }
                    }
                }
            }
        }
        return false;
    }

    int GetNextEnableIndex(int cur)
    {
        // First enabled index after cur, or -1; a cur of -1 searches from index 0. It takes no
        // lock.
        int nextIndex = -1;
        if (cur < linkList.Count - 1)
        {
            for (int i = cur + 1; i < linkList.Count; ++i)
            {
                LinkRoomInfo srd = linkList[i];
                if (srd.bEnable)
                {
                    nextIndex = i;
                    break;
                }
            }
        }
        return nextIndex;
    }

    int GetBackEnableIndex(int cur)
    {
        // Nearest enabled index before cur, or -1; a cur at or below 0 gives -1 straight away.
        int backIndex = -1;
        if (cur > 0)
        {
            for (int i = cur - 1; i >= 0; --i)
            {
                LinkRoomInfo srd = linkList[i];
                if (srd.bEnable)
                {
                    backIndex = i;
                    break;
                }
            }
        }
        return backIndex;
    }

    int GetNextShowIndex(int cur)
    {
        // Like GetNextEnableIndex but the link must also be shown; GetBackShowIndex below is its
        // backward mirror.
        int nextIndex = -1;
        if (cur < linkList.Count - 1)
        {
            for (int i = cur + 1; i < linkList.Count; ++i)
            {
                LinkRoomInfo srd = linkList[i];
                if (srd.bEnable && srd.bShow)
                {
                    nextIndex = i;
                    break;
                }
            }
        }
        return nextIndex;
    }

    int GetBackShowIndex(int cur)
    {
        int backIndex = -1;
        if (cur > 0)
        {
            for (int i = cur - 1; i >= 0; --i)
            {
                LinkRoomInfo srd = linkList[i];
                if (srd.bEnable && srd.bShow)
                {
                    backIndex = i;
                    break;
                }
            }
        }
        return backIndex;
    }

    int GetNextHideIndex(int cur)
    {
        // Finds the next enabled link that is not shown; GetBackHideIndex below is its backward
        // mirror.
        int nextIndex = -1;
        if (cur < linkList.Count - 1)
        {
            for (int i = cur + 1; i < linkList.Count; ++i)
            {
                LinkRoomInfo srd = linkList[i];
                if (srd.bEnable && !srd.bShow)
                {
                    nextIndex = i;
                    break;
                }
            }
        }
        return nextIndex;
    }

    int GetBackHideIndex(int cur)
    {
        int backIndex = -1;
        if (cur > 0)
        {
            for (int i = cur - 1; i >= 0; --i)
            {
                LinkRoomInfo srd = linkList[i];
                if (srd.bEnable && !srd.bShow)
                {
                    backIndex = i;
                    break;
                }
            }
        }
        return backIndex;
    }

	// startPoint 기준 앞은 제외하고 뒤는 셋팅 한다. 
    public void CalcStartPoint(int startPoint)
    {
        // A null or empty list, or a start of -1, leaves all flags as they are.
        if (linkList == null)
        {
            return;
        }

        if (linkList.Count == 0)
        {
            return;
        }

        if (startPoint == -1)
        {
            return;
        }

        // startPoint 기준으로 앞은 show = false;
        lock (linkList)
        {
            // startPoint must not exceed Count, since every index below it is read. Each shown
            // link before it is hidden and its linkObject passed to onBreakObjectEventHandler. The
            // reference is then cleared, so the handler is the last place that receives the
            // object.
            for (int i = 0; i < startPoint; ++i)
            {
                if (linkList[i].bShow)
                {
                    linkList[i].bShow = false;
                    if (onBreakObjectEventHandler != null)
                    {
                        onBreakObjectEventHandler(linkList[i].linkObject);
                    }
                    linkList[i].linkObject = null;
                }
            }
        }

        // startPoint 기준으로 뒤로 셋팅함.
        int lastIndex = 0;
        int showCount = 0;
        lock (linkList)
        {
            // Every enabled link from startPoint on is marked shown and flagged bReadyUpdate, even
            // if it was already shown; disabled links keep whatever bShow they had.
            for (int i = startPoint; i < linkList.Count; ++i)
            {
                lastIndex = i;
                if (linkList[i].bEnable)
                {
                    linkList[i].bShow = true;
                    linkList[i].bReadyUpdate = true;
                    showCount++;
                }
            }
        }
        // 한 번 더 걸판 위해 +1 처리함.
        lastIndex += 1;

        // 화면에서 배치가 remove 되어야하는 idx부터 처리
        if (lastIndex >= linkList.Count)
            return;

        // The loop above always runs to the last index, so lastIndex reaches Count and the early
        // return is taken whenever startPoint lies inside the list. This pass runs only when
        // startPoint equals Count and Count is above 1.
        lock (linkList)
        {
            for (int i = lastIndex; i < linkList.Count; ++i)
            {
                if (linkList[i].bShow)
                {
                    linkList[i].bShow = false;
                    if (onBreakObjectEventHandler != null)
                    {
                        onBreakObjectEventHandler(linkList[i].linkObject);
                    }
                    linkList[i].linkObject = null;
                }
            }
        }
    }

	// list sort 
    public void SortSpeedToHigh()
    {
        // Insertion sort into a new list by ascending roomInfoExt.nRULE1. Each link goes before
        // the first placed link with a strictly larger value, or to the end, so equal values keep
        // their previous order. Example: 5, 3, 5, 1 gives 5, then 3 5, then 3 5 5, then 1 3 5 5. A
        // list of n links costs up to n²/2 comparisons.
        List<LinkRoomInfo> newList = new List<LinkRoomInfo>();
        lock (linkList)
        {
            for (int i = 0; i < linkList.Count; ++i)
            {
                LinkRoomInfo srd = linkList[i];
                if (newList.Count == 0)
                    newList.Add(srd);
                else
                {
                    int index = -1;
					for (int j = 0; j < newList.Count; ++j)
					{
						if (srd.roomInfoExt.nRULE1 < newList[j].roomInfoExt.nRULE1)
						{
							index = j;
							break;
						}
					}
                    if (index != -1)
                        newList.Insert(index, srd);
                    else
                        newList.Add(srd);
                }
            }
        }
        // The lock above was held on the old list object; from here on lock (linkList) uses the
        // new one, and linkStartPoint still points at old positions until ResetFindStartPoint, a
        // Move method or EventAllLinkStepForSort sets it again.
        linkList = newList;
    }

    public void SortSpeedToLow()
    {
        // Descending by roomInfoExt.nRULE1: each link goes before the first placed link with a
        // strictly smaller value, so ties keep their order. Example: 1, 3, 3, 5 gives 3 1, then 3
        // 3 1, then 5 3 3 1.
        List<LinkRoomInfo> newList = new List<LinkRoomInfo>();
        lock (linkList)
        {
            for (int i = 0; i < linkList.Count; ++i)
            {
                LinkRoomInfo srd = linkList[i];
                if (newList.Count == 0)
                    newList.Add(srd);
                else
                {
                    int index = -1;
					for (int j = 0; j < newList.Count; ++j)
					{
						if (srd.roomInfoExt.nRULE1 > newList[j].roomInfoExt.nRULE1)
						{
							index = j;
							break;
						}
					}
                    if (index != -1)
                        newList.Insert(index, srd);
                    else
                        newList.Add(srd);
                }
            }
        }
        linkList = newList;
    }

    public void SortRoomNoToHigh()
    {
        // Same stable insertion scheme as SortSpeedToHigh, ascending by roomInfo.nNO, the key
        // FindLink and isShow search on.
        List<LinkRoomInfo> newList = new List<LinkRoomInfo>();
        lock (linkList)
        {
            for (int i = 0; i < linkList.Count; ++i)
            {
                LinkRoomInfo srd = linkList[i];
                if (newList.Count == 0)
                    newList.Add(srd);
                else
                {
                    int index = -1;
                    for (int j = 0; j < newList.Count; ++j)
                    {
                        if (srd.roomInfo.nNO < newList[j].roomInfo.nNO)
                        {
                            index = j;
                            break;
                        }
                    }
                    if (index != -1)
                        newList.Insert(index, srd);
                    else
                        newList.Add(srd);
                }
            }
        }
        linkList = newList;
    }

	public void SortRoomNoToHighExt()
	{
		// Ascending by roomInfoExt.nNO, the key DelLink uses when gPTBuffer.GAMECODE is 34.
		List<LinkRoomInfo> newList = new List<LinkRoomInfo>();
		lock (linkList)
		{
			for (int i = 0; i < linkList.Count; ++i)
			{
				LinkRoomInfo srd = linkList[i];
				if (newList.Count == 0)
					newList.Add(srd);
				else
				{
					int index = -1;
					for (int j = 0; j < newList.Count; ++j)
					{
						if (srd.roomInfoExt.nNO < newList[j].roomInfoExt.nNO)
						{
							index = j;
							break;
						}
					}
					if (index != -1)
						newList.Insert(index, srd);
					else
						newList.Add(srd);
				}
			}
		}
		linkList = newList;
	}

	public void SortRoomNoToLow()
    {
        // Descending by roomInfo.nNO; equal numbers keep their previous order.
        List<LinkRoomInfo> newList = new List<LinkRoomInfo>();
        lock (linkList)
        {
            for (int i = 0; i < linkList.Count; ++i)
            {
                LinkRoomInfo srd = linkList[i];
                if (newList.Count == 0)
                    newList.Add(srd);
                else
                {
                    int index = -1;
                    for (int j = 0; j < newList.Count; ++j)
                    {
                        if (srd.roomInfo.nNO > newList[j].roomInfo.nNO)
                        {
                            index = j;
                            break;
                        }
                    }
                    if (index != -1)
                        newList.Insert(index, srd);
                    else
                        newList.Add(srd);
                }
            }
        }
        linkList = newList;
    }

	public void SortRoomNoToLowExt()
	{
		// Descending by roomInfoExt.nNO; equal numbers keep their previous order.
		List<LinkRoomInfo> newList = new List<LinkRoomInfo>();
		lock (linkList)
		{
			for (int i = 0; i < linkList.Count; ++i)
			{
				LinkRoomInfo srd = linkList[i];
				if (newList.Count == 0)
					newList.Add(srd);
				else
				{
					int index = -1;
					for (int j = 0; j < newList.Count; ++j)
					{
						if (srd.roomInfoExt.nNO > newList[j].roomInfoExt.nNO)
						{
							index = j;
							break;
						}
					}
					if (index != -1)
						newList.Insert(index, srd);
					else
						newList.Add(srd);
				}
			}
		}
		linkList = newList;
	}

	public void SortTableMoneyToHigh()
    {
        // Ascending by the Int64 that gPTBuffer.__INT64 builds from roomInfo.nHIPANMONEY and
        // nLOPANMONEY.
        List<LinkRoomInfo> newList = new List<LinkRoomInfo>();
        lock (linkList)
        {
            for (int i = 0; i < linkList.Count; ++i)
            {
                LinkRoomInfo srd = linkList[i];
                if (newList.Count == 0)
                    newList.Add(srd);
                else
                {
                    int index = -1;
                    // The value for the link being placed is built once, while the value of each
                    // placed link is rebuilt on every comparison.
                    Int64 srdInt64 = gPTBuffer.__INT64(srd.roomInfo.nHIPANMONEY, srd.roomInfo.nLOPANMONEY);
                    for (int j = 0; j < newList.Count; ++j)
                    {
                        if (srdInt64 < gPTBuffer.__INT64(newList[j].roomInfo.nHIPANMONEY, newList[j].roomInfo.nLOPANMONEY))
                        {
                            index = j;
                            break;
                        }
                    }
                    if (index != -1)
                        newList.Insert(index, srd);
                    else
                        newList.Add(srd);
                }
            }
        }
        linkList = newList;
    }

    public void SortTableMoneyToLow()
    {
        // Descending by the gPTBuffer.__INT64 value of roomInfo.nHIPANMONEY and nLOPANMONEY; ties
        // keep their order.
        List<LinkRoomInfo> newList = new List<LinkRoomInfo>();
        lock (linkList)
        {
            for (int i = 0; i < linkList.Count; ++i)
            {
                LinkRoomInfo srd = linkList[i];
                if (newList.Count == 0)
                    newList.Add(srd);
                else
                {
                    int index = -1;
                    Int64 srdInt64 = gPTBuffer.__INT64(srd.roomInfo.nHIPANMONEY, srd.roomInfo.nLOPANMONEY);
                    for (int j = 0; j < newList.Count; ++j)
                    {
                        if (srdInt64 > gPTBuffer.__INT64(newList[j].roomInfo.nHIPANMONEY, newList[j].roomInfo.nLOPANMONEY))
                        {
                            index = j;
                            break;
                        }
                    }
                    if (index != -1)
                        newList.Insert(index, srd);
                    else
                        newList.Add(srd);
                }
            }
        }
        linkList = newList;
    }

	public void SortTableMoneyToHighExt()
	{
		// Ascending by the gPTBuffer.__INT64 value of roomInfoExt.nHIPANMONEY and nLOPANMONEY.
		List<LinkRoomInfo> newList = new List<LinkRoomInfo>();
		lock (linkList)
		{
			for (int i = 0; i < linkList.Count; ++i)
			{
				LinkRoomInfo srd = linkList[i];
				if (newList.Count == 0)
					newList.Add(srd);
				else
				{
					int index = -1;
					Int64 srdInt64 = gPTBuffer.__INT64(srd.roomInfoExt.nHIPANMONEY, srd.roomInfoExt.nLOPANMONEY);
					for (int j = 0; j < newList.Count; ++j)
					{
						if (srdInt64 < gPTBuffer.__INT64(newList[j].roomInfoExt.nHIPANMONEY, newList[j].roomInfoExt.nLOPANMONEY))
						{
							index = j;
							break;
						}
					}
					if (index != -1)
						newList.Insert(index, srd);
					else
						newList.Add(srd);
				}
			}
		}
		linkList = newList;
	}

	public void SortTableMoneyToLowExt()
	{
		// Descending by the gPTBuffer.__INT64 value of roomInfoExt.nHIPANMONEY and nLOPANMONEY.
		List<LinkRoomInfo> newList = new List<LinkRoomInfo>();
		lock (linkList)
		{
			for (int i = 0; i < linkList.Count; ++i)
			{
				LinkRoomInfo srd = linkList[i];
				if (newList.Count == 0)
					newList.Add(srd);
				else
				{
					int index = -1;
					Int64 srdInt64 = gPTBuffer.__INT64(srd.roomInfoExt.nHIPANMONEY, srd.roomInfoExt.nLOPANMONEY);
					for (int j = 0; j < newList.Count; ++j)
					{
						if (srdInt64 > gPTBuffer.__INT64(newList[j].roomInfoExt.nHIPANMONEY, newList[j].roomInfoExt.nLOPANMONEY))
						{
							index = j;
							break;
						}
					}
					if (index != -1)
						newList.Insert(index, srd);
					else
						newList.Add(srd);
				}
			}
		}
		linkList = newList;
	}

	public void SortUserCountToHigh()
    {
        // Ascending by roomInfo.nCURCNT with the same stable insertion scheme.
        List<LinkRoomInfo> newList = new List<LinkRoomInfo>();
        lock (linkList)
        {
            for (int i = 0; i < linkList.Count; ++i)
            {
                LinkRoomInfo srd = linkList[i];
                if (newList.Count == 0)
                    newList.Add(srd);
                else
                {
                    int index = -1;
                    for (int j = 0; j < newList.Count; ++j)
                    {
                        if (srd.roomInfo.nCURCNT < newList[j].roomInfo.nCURCNT)
                        {
                            index = j;
                            break;
                        }
                    }
                    if (index != -1)
                        newList.Insert(index, srd);
                    else
                        newList.Add(srd);
                }
            }
        }
        linkList = newList;
    }

    public void SortUserCountToLow()
    {
        // Descending by roomInfo.nCURCNT; equal counts keep their previous order.
        List<LinkRoomInfo> newList = new List<LinkRoomInfo>();
        lock (linkList)
        {
            for (int i = 0; i < linkList.Count; ++i)
            {
                LinkRoomInfo srd = linkList[i];
                if (newList.Count == 0)
                    newList.Add(srd);
                else
                {
                    int index = -1;
                    for (int j = 0; j < newList.Count; ++j)
                    {
                        if (srd.roomInfo.nCURCNT > newList[j].roomInfo.nCURCNT)
                        {
                            index = j;
                            break;
                        }
                    }
                    if (index != -1)
                        newList.Insert(index, srd);
                    else
                        newList.Add(srd);
                }
            }
        }
        linkList = newList;
    }

	public void SortUserCountToHighExt()
	{
		// Ascending by roomInfoExt.nCURCNT.
		List<LinkRoomInfo> newList = new List<LinkRoomInfo>();
		lock (linkList)
		{
			for (int i = 0; i < linkList.Count; ++i)
			{
				LinkRoomInfo srd = linkList[i];
				if (newList.Count == 0)
					newList.Add(srd);
				else
				{
					int index = -1;
					for (int j = 0; j < newList.Count; ++j)
					{
						if (srd.roomInfoExt.nCURCNT < newList[j].roomInfoExt.nCURCNT)
						{
							index = j;
							break;
						}
					}
					if (index != -1)
						newList.Insert(index, srd);
					else
						newList.Add(srd);
				}
			}
		}
		linkList = newList;
	}

	public void SortUserCountToLowExt()
	{
		// Descending by roomInfoExt.nCURCNT; like every sort here, it replaces linkList and leaves
		// the start point and show flags to be set again.
		List<LinkRoomInfo> newList = new List<LinkRoomInfo>();
		lock (linkList)
		{
			for (int i = 0; i < linkList.Count; ++i)
			{
				LinkRoomInfo srd = linkList[i];
				if (newList.Count == 0)
					newList.Add(srd);
				else
				{
					int index = -1;
					for (int j = 0; j < newList.Count; ++j)
					{
						if (srd.roomInfoExt.nCURCNT > newList[j].roomInfoExt.nCURCNT)
						{
							index = j;
							break;
						}
					}
					if (index != -1)
						newList.Insert(index, srd);
					else
						newList.Add(srd);
				}
			}
		}
		linkList = newList;
	}
}
