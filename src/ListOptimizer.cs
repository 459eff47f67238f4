using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Recycles a fixed pool of nObjectCount item views over a longer data list;
/// nCurMinIndex..nCurMaxIndex is the range of data indices the pool currently shows.
/// </summary>
public class ListOptimizer : MonoBehaviour {
	// Object Items
	private UIPanel upPanel;
	private UIGrid ugGrid;
	private UIScrollView usvScroll;
	private List<UnityEngine.Object> lInfoList;
	private ListOptimizerItem[] Items;

	// Member variable
	public int nCurMinIndex;
	public int nCurMaxIndex = 14;
	private float fVerGap;
	private float fHorGap;
	private float fListResetPositionX;
	private float fListResetPositionY;
	private Vector2 v2ClippingOffset;
	private int nClipingItemCnt;

	// Inspector variable
	public GameObject pfListItem;			// List에 추가될 Prefab
	public int nObjectCount = 6;			// Prefab가 Scene에 자리잡을 의도한 갯수
	public string szRefreshMethodName;		// pfListItem를 갱신할 Script의 이름
	public UIScrollBar usbScrollBarVer;		// Ver 스크롤바 여부(있으면 할당해주세요)
	public UIScrollBar usbScrollBarHor;		// Hor 스크롤바 여부(있으면 할당해주세요)
	// Use this for initialization
	void Start () {
		upPanel = GetComponent<UIPanel>();
		ugGrid = GetComponentInChildren<UIGrid>();
		usvScroll = GetComponent<UIScrollView>();

		fListResetPositionX = upPanel.gameObject.transform.localPosition.x;
		fListResetPositionY = upPanel.gameObject.transform.localPosition.y;
		v2ClippingOffset = upPanel.clipOffset;

		if(ugGrid != null) {
			fVerGap = ugGrid.cellHeight;
			fHorGap = ugGrid.cellWidth;
			if(usvScroll.movement == UIScrollView.Movement.Vertical) {
				// This is the number of cells the clip area can show, rounded up. For example, a
				// 300-high panel with 64-high cells holds 4 full cells plus part of one, so 5.
				nClipingItemCnt = (int)(upPanel.height / ugGrid.cellHeight);
				if(upPanel.height % ugGrid.cellHeight > 0) nClipingItemCnt++;
			} else if(usvScroll.movement == UIScrollView.Movement.Horizontal) {
				nClipingItemCnt = (int)(upPanel.width / ugGrid.cellWidth);
				if(upPanel.width % ugGrid.cellWidth > 0) nClipingItemCnt++;
			}
		}

		if(usbScrollBarVer != null) {
			usbScrollBarVer.gameObject.SetActive(false);
			usbScrollBarVer.enabled = false;
		}
		if(usbScrollBarHor != null) {
			usbScrollBarHor.gameObject.SetActive(false);
			usbScrollBarHor.enabled = false;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	// Script changing part
	public void OnChangeItem(int nIndex) {
		// With no more entries than views, every entry has its own view, so nothing is recycled.
		if(lInfoList.Count <= nObjectCount) return;
		if(usvScroll.movement == UIScrollView.Movement.Vertical) {
			// Within two of the last shown index, the view at the minimum index moves one cell
			// past the view at the maximum index, which lowers y by the cell height.
			if(nIndex > nCurMaxIndex - 2) {
				if(lInfoList.Count > nCurMaxIndex + 1) {
					ListOptimizerItem FindItemMastRefresh = findItem(nCurMinIndex);
					ListOptimizerItem FindItemStandItem = findItem(nCurMaxIndex);

					FindItemMastRefresh.SetPosVer(FindItemStandItem.GetPosVer() - fVerGap);
					FindItemMastRefresh.nItemIndex = nCurMaxIndex + 1;
					FindItemMastRefresh.SendMessage(szRefreshMethodName, lInfoList[nCurMaxIndex + 1]);

					// Both bounds shift together, so the window keeps spanning nObjectCount
					// entries.
					nCurMaxIndex = nCurMaxIndex + 1;
					nCurMinIndex = nCurMinIndex + 1;
				}
			} else if(nIndex < nCurMinIndex + 2 && 0 <= nCurMinIndex - 1) {
				ListOptimizerItem FindItemMastRefresh = findItem(nCurMaxIndex);
				ListOptimizerItem FindItemStandItem = findItem(nCurMinIndex);

				FindItemMastRefresh.SetPosVer(FindItemStandItem.GetPosVer() + fVerGap);
				FindItemMastRefresh.nItemIndex = nCurMinIndex - 1;
				FindItemMastRefresh.SendMessage(szRefreshMethodName, lInfoList[nCurMinIndex - 1]);

				nCurMaxIndex = nCurMaxIndex - 1;
				nCurMinIndex = nCurMinIndex - 1;
			}
		} else if(usvScroll.movement == UIScrollView.Movement.Horizontal) {
			// These are the same steps on the x axis, using the cell width; x grows toward the end.
			if(nIndex > nCurMaxIndex - 2) {
				if(lInfoList.Count > nCurMaxIndex + 1) {
					ListOptimizerItem FindItemMastRefresh = findItem(nCurMinIndex);
					ListOptimizerItem FindItemStandItem = findItem(nCurMaxIndex);

					FindItemMastRefresh.SetPosHor(FindItemStandItem.GetPosHor() + fHorGap);
					FindItemMastRefresh.nItemIndex = nCurMaxIndex + 1;
					FindItemMastRefresh.SendMessage(szRefreshMethodName, lInfoList[nCurMaxIndex + 1]);

					nCurMaxIndex = nCurMaxIndex + 1;
					nCurMinIndex = nCurMinIndex + 1;
				}
			} else if(nIndex < nCurMinIndex + 2 && 0 <= nCurMinIndex - 1) {
				ListOptimizerItem FindItemMastRefresh = findItem(nCurMaxIndex);
				ListOptimizerItem FindItemStandItem = findItem(nCurMinIndex);

				FindItemMastRefresh.SetPosHor(FindItemStandItem.GetPosHor() - fHorGap);
				FindItemMastRefresh.nItemIndex = nCurMinIndex - 1;
				FindItemMastRefresh.SendMessage(szRefreshMethodName, lInfoList[nCurMinIndex - 1]);

				nCurMaxIndex = nCurMaxIndex - 1;
				nCurMinIndex = nCurMinIndex - 1;
			}
		}
	}
	
	public void UpdateScrollBar() {
		if(lInfoList == null) return;
		if(usvScroll.movement == UIScrollView.Movement.Vertical) {
			if(usbScrollBarVer != null) {
				// Thumb size is the share of the list visible at once, clamped to 0.05..1. For
				// example, 5 visible of 50 entries gives 0.1.
				float fThumbSize = (float)((float)nClipingItemCnt / (float)(lInfoList.Count));
				if(fThumbSize < 0.05f) fThumbSize = 0.05f;
				if(fThumbSize > 1.0f) fThumbSize = 1.0f;
				usbScrollBarVer.barSize = fThumbSize;
				usbScrollBarVer.value = (float)(nCurMinIndex + (nObjectCount / 2)) / (float)(lInfoList.Count);
			}
		} else if(usvScroll.movement == UIScrollView.Movement.Horizontal) {
			if(usbScrollBarHor != null) {
				float fThumbSize = (float)((float)nClipingItemCnt / (float)(lInfoList.Count));
				// The horizontal thumb never drops below half the bar.
				if(fThumbSize < 0.5f) fThumbSize = 0.5f;
				if(fThumbSize > 1.0f) fThumbSize = 1.0f;
				usbScrollBarHor.barSize = (float)fThumbSize;
				usbScrollBarHor.value = (float)(nCurMinIndex + (nObjectCount / 2)) / (float)(lInfoList.Count);
			}
		}
	}
	void Check_ScrollBarHide() {
		// Scroll bars are shown only when the list has at least as many entries as fit in the clip
		// area.
		if(lInfoList.Count < nClipingItemCnt) {
			if(usbScrollBarVer != null) {
				usbScrollBarVer.gameObject.SetActive(false);
			}
			if(usbScrollBarHor != null) {
				usbScrollBarHor.gameObject.SetActive(false);
			}
		} else {
			if(usbScrollBarVer != null) {
				usbScrollBarVer.gameObject.SetActive(true);
			}
			if(usbScrollBarHor != null) {
				usbScrollBarHor.gameObject.SetActive(true);
			}
		}
	}
	/// <summary>
	/// Returns null when no view currently holds nIndex.
	/// </summary>
	private ListOptimizerItem findItem(int nIndex) {
		for(int i=0; i<Items.Length; i++)
			if(Items[i].nItemIndex == nIndex) return Items[i];
		return null;
	}
	private ListOptimizerItem findLastItem() {
		int nMaxIndex = 0;
		for(int i=0; i<Items.Length; i++) {
			if(nMaxIndex < Items[i].nItemIndex) nMaxIndex = Items[i].nItemIndex;
		}
		return findItem(nMaxIndex);
	}

	// Inner Functions
	private void ClearList() {
		// Inactive views are included. DestroyImmediate removes them at once, so the later
		// GetComponentsInChildren call sees only the new views.
		ListOptimizerItem[] liChildren = ugGrid.GetComponentsInChildren<ListOptimizerItem>(true);
		foreach(ListOptimizerItem it in liChildren)
			DestroyImmediate(it.gameObject);
		ResetPosition();
	}
	private void ResetPosition() {
		upPanel.gameObject.transform.localPosition = new Vector3(fListResetPositionX, fListResetPositionY, 0);
		upPanel.clipOffset = v2ClippingOffset;
	}

	// Public Functions
	public void ResetAllItem(List<UnityEngine.Object> lDataList) {
		// This keeps a reference to the caller's list, not a copy; AddItem and DelItem change it
		// in place.
		lInfoList = lDataList;
		ClearList();

		// Creates at most nObjectCount views. For example, 6 views over 20 entries get indices
		// 0..5.
		for(int i=0; i<lDataList.Count; i++) {
			GameObject go = NGUITools.AddChild(ugGrid.gameObject, pfListItem);
			go.GetComponent<ListOptimizerItem>().nItemIndex = i;
			go.GetComponent<ListOptimizerItem>().SetListOptmz(this);
			go.SendMessage(szRefreshMethodName, lDataList[i]);
			if(i == (nObjectCount - 1)) break;
		}
		// The window restarts at the first entry; a shorter list ends it at its last entry.
		nCurMinIndex = 0;
		nCurMaxIndex = Math.Min(lDataList.Count, nObjectCount) - 1;
		// Items must be refetched after every create or destroy, because findItem searches only
		// this array.
		Items = ugGrid.GetComponentsInChildren<ListOptimizerItem>(true);
		ugGrid.Reposition();
		Check_ScrollBarHide();
		UpdateScrollBar();
	}
	// DataList에 하나만 추가할 때
	public void AddItem(UnityEngine.Object Data) {
		lInfoList.Add(Data);
		// If the last shown view is on screen, the list recycles one step now so the new entry can
		// come into view.
		ListOptimizerItem c = findItem(nCurMaxIndex);
		if(c != null) {
			if(c.isVisible()) {
				OnChangeItem(nCurMaxIndex-1);
			}
		}

		// Until the list fills the pool, every new entry gets its own view.
		if(lInfoList.Count <= nObjectCount) {
			GameObject go = NGUITools.AddChild(ugGrid.gameObject, pfListItem);
			go.GetComponent<ListOptimizerItem>().nItemIndex = lInfoList.Count-1;
			go.GetComponent<ListOptimizerItem>().SetListOptmz(this);
			go.SendMessage(szRefreshMethodName, Data);
			Items = ugGrid.GetComponentsInChildren<ListOptimizerItem>(true);
			nCurMaxIndex = lInfoList.Count-1;
			ugGrid.Reposition();
		}
		Check_ScrollBarHide();
		UpdateScrollBar();
	}
	// DataList를 수정할 때
	public void ModItem(int nIndex, UnityEngine.Object data) {
		lInfoList[nIndex] = data;
		// Only entries inside the shown window have a view to refresh.
		if(nCurMinIndex <= nIndex && nCurMaxIndex >= nIndex) {
			ListOptimizerItem c = findItem(nIndex);
			if(c != null) c.SendMessage(szRefreshMethodName, data);
		}
	}
	// DataList를 지울 때
	public void DelItem(int nIndex, bool isPhotoItem = false) {
		int nDelIndex = nIndex;
		lInfoList.RemoveAt(nDelIndex);
		// Once fewer entries than views remain, one view is dropped. The rest are renumbered
		// 0..n-1 and refilled in order.
		if(lInfoList.Count < nObjectCount) {
			ListOptimizerItem it = findLastItem();
			if(isPhotoItem && (it != null)) {
				UITexture[] ui = it.GetComponentsInChildren<UITexture>();
				foreach(UITexture i in ui)
					AvtDownloader.Instance.SetBreakUITexture(i);
			}
			if(it != null) DestroyImmediate(it.gameObject);

			Items = ugGrid.GetComponentsInChildren<ListOptimizerItem>(true);
			for(int i=0; i<Items.Length; i++) {
				Items[i].nItemIndex = i;
				Items[i].SendMessage(szRefreshMethodName, lInfoList[i]);
			}
			
			// Snaps back to the start when everything fits in the clip area.
			if(lInfoList.Count < nClipingItemCnt) {
				ugGrid.Reposition();
				ResetPosition();
			}
		} else if(nDelIndex <= nCurMaxIndex) {
			// The window still fits, so views from just before the deleted index (or the window's
			// start, for an index below it) to the window's end are refilled with the entries that
			// moved up.
			if(nCurMaxIndex < lInfoList.Count) {
				for(int i=nDelIndex-1;i<=nCurMaxIndex;i++) {
					ListOptimizerItem a = findItem(i);
					if(a != null) {
						a.nItemIndex = i;
						a.SendMessage(szRefreshMethodName, lInfoList[i]);
					}
				}
			}
			else {
				// The window ran past the end, so it switches to the last nObjectCount entries.
				// For example, 20 entries and 6 views give 14..19. Lookup and renumbering use
				// separate loops because findItem matches by the old nItemIndex.
				int n = 0;
				for(int i=nCurMinIndex;i<=nCurMaxIndex;i++) {
					ListOptimizerItem a = findItem(i);
					a.SendMessage(szRefreshMethodName, lInfoList[lInfoList.Count - nObjectCount + n]);
					n++;
				}
				n = 0;
				for(int i=nCurMinIndex;i<=nCurMaxIndex;i++) {
					ListOptimizerItem a = findItem(i);
					a.nItemIndex = lInfoList.Count - nObjectCount + n;
					n++;
				}
				nCurMinIndex = lInfoList.Count - nObjectCount;
				nCurMaxIndex = lInfoList.Count - 1;
			}
		}
		Check_ScrollBarHide();
		UpdateScrollBar();
	}
	public int GetDataListCount() {
		return lInfoList.Count;
	}
}
