/*
 * Runs a screen that shows news or event entries one at a time. Two lists each keep their own
 * focus index, and one shared set of widgets (title, date, body, picture) shows whichever list
 * bNewsMode selects. NewsSocketProcess fills the lists through AddNews and AddEvent, then calls
 * SetNewsMode or SetEventMode to render. Left and right wrap the focus, and each render rebuilds
 * the row of page indicators. Update releases the loading lock once the picture download for the
 * shown entry finishes.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class NewsInterface : MonoBehaviour {
	/// <summary>
	/// Set in Awake. NewsSocketProcess reaches this screen through it to add entries and switch
	/// mode.
	/// </summary>
	static public NewsInterface Instance = null;
	
	public GameObject	pfITEM;
	public UIPanel	upRoot;
	public UILabel	ulBtnEvent;
	public BoxCollider	ubcBodyArea;
	public UILabel	ulBodyMessage;
	public UILabel	ulTitle;
	public UILabel	ulDate;
	public UITexture utPicture;
	public UISprite		usSceneTitle;
	public UIScrollBar	usbPageScrollBar;
	
	/// <summary>
	/// Each list keeps its own focus, so switching modes and back returns to the entry last shown
	/// in that mode.
	/// </summary>
	private List<stINFO_NEWS>	listNews;
	private int	newsFocus;
	private List<stINFO_NEWS>	listEvent;
	private int eventFocus;
	
	private List<GameObject>	pageFlag;
	
	/// <summary>
	/// Chooses which list OnLeft, OnRight and OnPicture act on. Only SetNewsMode and SetEventMode
	/// change it, so the mode flips only once data for it is cached or has arrived.
	/// </summary>
	private bool bNewsMode = true;
	
	/// <summary>
	/// Stays true until the user first toggles mode. NewsSocketProcess reads it to decide whether
	/// an empty news reply should fall through to requesting events.
	/// </summary>
	private bool	bIsFirst = true;
	
	/// <summary>
	/// While set, Update polls the downloader for utCheckImage and closes the loading overlay when
	/// it stops processing.
	/// </summary>
	private bool 	bImageLoading;
	private UITexture	utCheckImage;
	
	
    // Use this for initialization
    void Awake() {
		Instance = this;
		
		listNews = new List<stINFO_NEWS>();
		newsFocus = 0;
		
		listEvent = new List<stINFO_NEWS>();
		eventFocus = 0;
		
		pageFlag = new List<GameObject>();
    }
	
    // Use this for initialization
    void Start () {
		// Sound is muted when the stored sound setting is 0.
		MAIN_SOUND.Instance.mute(Config.getInt(CONFIGIDX.SOUND)==0?true:false);
		
		bIsFirst = true;
		
		SetUIText();
		
		// The lists are still empty here, so this clears the labels and hides the picture until
		// the request below brings data.
		UpdateNews();
		
		NewsSocketProcess.Instance.PP_NewsReq();
    }
	
	private void SetUIText() {
		
		if (gPTBuffer.curLanguage == LANGUAGE.INDONESIA) {
			usSceneTitle.spriteName = "t_news_i";
			
		} else {
			usSceneTitle.spriteName = "t_new";
		}
		usSceneTitle.MakePixelPerfect();
		
		ulBtnEvent.text = LTEXTUI.get (LTEXTUIIDX.NEWS_T_EVENT);
	}
		
    // Update is called once per frame
    void Update () {
		if (Input.GetKeyUp(KeyCode.Escape)) {
			OnBack ();
		}
		
		// image loading...
		if (bImageLoading) {
			// The download for the watched texture has finished, so input is unlocked and the
			// overlay closed.
			if (!AvtDownloader.Instance.isProcessingUITexture(utCheckImage)) {
				PANLoading.Instance.SetLockProcess(false);
				PANLoading.Instance.EnableWindow(false);
				bImageLoading = false;
			}
		}	
    }
	
	/// <summary>
	/// True shows a circle-only overlay and locks input until Update sees the texture finish. False
	/// closes the overlay at once, so a previous entry's pending load stops blocking.
	/// </summary>
	private void EnableImageLoading(bool onOff, UITexture utTex) {
		if (onOff) {
			bImageLoading = true;
			utCheckImage = utTex;
			
			PANLoading.Instance.EnableShow(LOADING_TYPE.ONLY_CIRCLE, true);
			PANLoading.Instance.SetLockProcess(true);	
		} else {
			bImageLoading = false;
			
			PANLoading.Instance.SetLockProcess(false);
			PANLoading.Instance.EnableWindow(false);
		}
	}
	
	/// <summary>
	/// Destroys every indicator from last to first, then starts a fresh list. It returns early when
	/// there is nothing to remove.
	/// </summary>
	private void ReserPageShowFlags() {
		if (pageFlag.Count == 0) {
			return;
		}
		for(int i = (pageFlag.Count), j = 0; j < i; ++j) {
			DestroyImmediate(pageFlag[(i-1)-j]);
		}
		pageFlag = new List<GameObject>();
	}
	
	/// <summary>
	/// Checks only the indicator whose index equals nPage. If nPage is out of range, none is
	/// checked.
	/// </summary>
	private void SetCheckPage(int nPage) {
		for(int i = 0; i < pageFlag.Count; ++i) {
			NewsPagePosItem posItemScript = pageFlag[i].GetComponent<NewsPagePosItem>();
			
			if (nPage == i ) {
				posItemScript.EnableCheck(true);
			} else {
				posItemScript.EnableCheck(false);
			}
		}
	}
	
	private void UpdatePageShow(int entry, int focus) {
		ReserPageShowFlags();
		
		if (entry > 0) {
			// Centres the row at 50-unit spacing. For entry = 3, the start is -(2*50)/2 = -50,
			// giving -50, 0, 50. For entry = 2, it gives -25 and 25.
			float xStartPos = - (((entry-1)*50)/2);
			for(int i = 0; i < entry; ++i) {
				GameObject itemObj = NGUITools.AddChild(upRoot.gameObject, pfITEM);
				itemObj.transform.localPosition = new Vector3(xStartPos, 0, 0);
				xStartPos += 50;
				
				pageFlag.Add(itemObj);
			}
			
			SetCheckPage(focus);
		}
		
		// The scroll bar returns to the top for each newly shown entry.
		usbPageScrollBar.value = 0;
	}
	
	/// <summary>
	/// If the target list is empty, this only sends a request and leaves the current mode. The
	/// reply handler then calls SetNewsMode or SetEventMode. Otherwise it switches at once with the
	/// cached entries, with no new request.
	/// </summary>
	public void SetMode(bool bNews) {
		
		if (bNews) {
			if (listNews.Count == 0) {
				NewsSocketProcess.Instance.PP_NewsReq();
			} else {
				SetNewsMode();
			}
		} else {
			if (listEvent.Count == 0) {
				NewsSocketProcess.Instance.PP_EventReq();
			} else {
				SetEventMode();
			}
		}
	}

	/// <summary>
	/// Sizes the body collider to the label's drawn height (y scale times label height), with its
	/// centre at minus half that. For scale 1 and height 300, size.y is 300 and center.y is -150,
	/// so the box reaches 300 units below its origin.
	/// </summary>
	private void SetBodyMessage(string message) {
		ulBodyMessage.text = message;
		
		float charSize = ulBodyMessage.transform.localScale.y;
		float realHeight = charSize * ulBodyMessage.height;
		
		ubcBodyArea.size = new Vector3 (ubcBodyArea.size.x, realHeight, ubcBodyArea.size.z);
		ubcBodyArea.center = new Vector3 (ubcBodyArea.center.x, (-realHeight)/2, ubcBodyArea.center.z);
	}
	
	/// <summary>
	/// Returns the characters before the first space. "X Y" gives "X", input without a space comes
	/// back whole, and empty input gives empty.
	/// </summary>
	private string GetDate(string szDateAndTime) {
		string szDate = string.Empty;
		int i;
		
		for (i = 0; i < szDateAndTime.Length; ++i) {
			if (szDateAndTime[i] == ' ') {
				break;
			}
			szDate += szDateAndTime[i];	
		}
		return szDate;
	}

	private void UpdateNews() {
		// When there is no entry to show, everything is cleared and the method returns before
		// UpdatePageShow, so the existing indicators stay as they were.
		if (listNews.Count == 0 || newsFocus >= listNews.Count) {
			ulTitle.text = string.Empty;
			ulDate.text = string.Empty;
			
			AvtDownloader.Instance.SetBreakUITexture(utPicture);
			utPicture.enabled = false;
			
			SetBodyMessage(string.Empty);
			return;
		} else {
			ulTitle.text = listNews[newsFocus].szNEWSTITLE;
			ulDate.text = GetDate(listNews[newsFocus].szSTARTDATE);
			
			SetBodyMessage(listNews[newsFocus].szNEWSCONTENT);
			Debug.Log ("UpdateNews, image url = " + listNews[newsFocus].szNEWSIMGURL);
			
			// A non-empty image address requests a 390x290 download into utPicture and raises the
			// loading overlay. Otherwise the picture is hidden and any pending loading state is
			// dropped.
			if (listNews[newsFocus].szNEWSIMGURL.Length > 0) {
				AvtDownloader.Instance.reqAvatar(false, true, false,
						listNews[newsFocus].szNEWSIMGURL , null, utPicture, 390, 290 , false, true, 0, true);
				EnableImageLoading(true, utPicture);		
			} else {
				AvtDownloader.Instance.SetBreakUITexture(utPicture);
				utPicture.enabled = false;
				
				EnableImageLoading(false, null);
			}
		}
		
		UpdatePageShow(listNews.Count, newsFocus);
	}
	
	private void UpdateEvent() {
		
		if (listEvent.Count == 0 || eventFocus >= listEvent.Count) {
			ulTitle.text = string.Empty;
			ulDate.text = string.Empty;
			
			AvtDownloader.Instance.SetBreakUITexture(utPicture);
			utPicture.enabled = false;
			
			SetBodyMessage(string.Empty);
			return;
		} else {
			ulTitle.text = listEvent[eventFocus].szNEWSTITLE;
			// Events show a range, built as the start part, " ~ ", then the end part, each cut at
			// its first space.
			ulDate.text = GetDate(listEvent[eventFocus].szSTARTDATE) + " ~ " + GetDate(listEvent[eventFocus].szENDDATE);
			
			SetBodyMessage(listEvent[eventFocus].szNEWSCONTENT);

			if (listEvent[eventFocus].szNEWSIMGURL.Length > 0) {
				AvtDownloader.Instance.reqAvatar(false, true, false,
						listEvent[eventFocus].szNEWSIMGURL , null, utPicture, 390, 290 , false, true, 0, true);
				EnableImageLoading(true, utPicture);		
			} else {
				AvtDownloader.Instance.SetBreakUITexture(utPicture);
				utPicture.enabled = false;
				
				EnableImageLoading(false, null);
			}
		}
		
		UpdatePageShow(listEvent.Count, eventFocus);		
	}
	
	private void OnBack() {
		NewsSocketProcess.Instance.GotoSceneMainHome();
	}
	
	/// <summary>
	/// Clearing bIsFirst means a later empty news reply only closes the loading overlay instead of
	/// switching to events.
	/// </summary>
	private void OnChangeMode () {
		bIsFirst = false;
		SetMode(!bNewsMode);
	}
	
	/// <summary>
	/// Moves back with wraparound: focus 0 in a list of 4 becomes 3. With an empty list, nothing
	/// happens.
	/// </summary>
	private void OnLeft() {
		if (bNewsMode) {
			if (listNews.Count > 0) {
				if (newsFocus > 0) {
					newsFocus--;
				} else {
					newsFocus = (listNews.Count - 1);
				}
				UpdateNews();
			}
		} else {
			if (listEvent.Count > 0) {
				if (eventFocus > 0) {
					eventFocus--;
				} else {
					eventFocus = (listEvent.Count - 1);
				}
				UpdateEvent();
			}
		}
	}
	/// <summary>
	/// Moves forward with wraparound: focus 3 in a list of 4 becomes 0.
	/// </summary>
	private void OnRight() {
		if (bNewsMode) {
			if (listNews.Count > 0) {
				if (newsFocus < (listNews.Count - 1)) {
					newsFocus++;
				} else {
					newsFocus = 0;
				}
				UpdateNews();
			}
		} else {
			if (listEvent.Count > 0) {
				if (eventFocus < (listEvent.Count - 1)) {
					eventFocus++;
				} else {
					eventFocus = 0;
				}
				UpdateEvent();
			}
		}
	}
	
	/// <summary>
	/// Opens the link of the focused entry in the current mode, and returns early if that list is
	/// empty.
	/// </summary>
	private void OnPicture() {
		string szURL = string.Empty;
		
		if (bNewsMode) {	//##NEWS
			if (listNews.Count == 0) {
				return;
			}
			szURL = listNews[newsFocus].szNEWSLINKURL;
		}	else {		// EVENTS
			if (listEvent.Count == 0) {
				return;
			}
			szURL = listEvent[eventFocus].szNEWSLINKURL;
		}
		 
		Application.OpenURL(szURL);
	}
	
	/// <summary>
	/// Null entries are skipped. Entries are appended, so every reply adds to what is already held.
	/// </summary>
	public void AddNews(stINFO_NEWS info) {
		if (info == null) {
			return;
		}
		
		listNews.Add(info);
	}
	
	public void AddEvent(stINFO_NEWS info) {
		if (info == null) {
			return;
		}
		
		listEvent.Add(info);
	}
	
	public void SetNewsMode() {
		bNewsMode = true;
		
		if (gPTBuffer.curLanguage == LANGUAGE.INDONESIA) {
			usSceneTitle.spriteName = "t_news_i";
		} else {
			usSceneTitle.spriteName = "t_new";
		}
		usSceneTitle.MakePixelPerfect();
		// The button shows the label for the other mode, so it names what OnChangeMode would
		// switch to.
		ulBtnEvent.text = LTEXTUI.get (LTEXTUIIDX.NEWS_T_EVENT);
		
		UpdateNews();
	}
	
	public void SetEventMode() {
		bNewsMode = false;
		
		if (gPTBuffer.curLanguage == LANGUAGE.INDONESIA) {
			usSceneTitle.spriteName = "t_event_i";
		} else {
			usSceneTitle.spriteName = "t_event";
		}
		usSceneTitle.MakePixelPerfect();
		ulBtnEvent.text = LTEXTUI.get (LTEXTUIIDX.NEWS_T_NOTICE);
		
		UpdateEvent();
	}
	
	public bool GetIsFirst() {
		return bIsFirst;
	}
}
