/*
 * Builds the other-games list. Start clears any items already under the grid, stores the count of
 * open apps in Config, and adds one item for each webAppInfos entry. While the component is
 * enabled, an icon-download callback attaches the icon to the item with the same game code, or
 * adds a new item if none is found.
 */
using UnityEngine;

public class OtherGamesInterface : MonoBehaviour
{
	public static OtherGamesInterface Instance;

	public	GameObject	pfITEM;
	public	UIGrid		ugRoot;
	
	public	UISprite	usTitle;
	public	UISprite	usLogo;
	
	void Awake()
	{
		Instance = this;        		
	}
	
	void Start()
	{
		usLogo.spriteName = gPTBuffer.GetLogoSprName();
		usLogo.MakePixelPerfect();
		MAIN_SOUND.Instance.mute(Config.getInt(CONFIGIDX.SOUND) == 0 ? true : false);
		
		ResetGameItems();
		
		SetUIText();
		
		Config.setInt(CONFIGIDX.OTHER_GAMES, webAppInfos.Instance.GetOpenAppCount());
		
		for(int i=0; i< webAppInfos.appList.Count; i++)
		{
			AddInfos(webAppInfos.appList[i]);
		}		
	}
	
	private void SetUIText()
	{
		usTitle.spriteName = "title_otherGame";
		usTitle.MakePixelPerfect();
	}
	
	void Update()
	{
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			OnBack();			
		}		
	}
	
	private void ResetGameItems()
	{
		// Includes inactive children and destroys them from last to first. DestroyImmediate
		// removes them before new items are added and the grid is repositioned.
		OtherGamesItem[] items = ugRoot.gameObject.GetComponentsInChildren<OtherGamesItem>(true);
		int len = items.Length;
		for (int i = 0; i < len; ++i)
		{
			DestroyImmediate(items[len-1-i].gameObject);
		}
	}
	
	private OtherGamesItem FindItem(int nGameCode)
	{
		// Searches only active items and returns the first one with the given game code, or null
		// if none matches.
		OtherGamesItem[] items = ugRoot.gameObject.GetComponentsInChildren<OtherGamesItem>();
		int len = items.Length;
		for (int i = 0; i < len; ++i)
		{
			if(items[i].GetAppGameCode() == nGameCode)
			{
				return items[i];
			}			
		}
		return null;
	}	
	
	// 씬 활성 중에 계속 커넨션을 유지하기 때문에 콜백 등록
    void OnEnable()
    {
		webAppInfos.Instance.onDownloadedAppIconImageHandler += OnDownloadedAppIconImageHandler;
    }

	// 커넥션을 해제
    void OnDisable()
    {
		webAppInfos.Instance.onDownloadedAppIconImageHandler -= OnDownloadedAppIconImageHandler;
    }	
	
	void OnDownloadedAppIconImageHandler(APP_STATE info)
	{
		OtherGamesItem item = FindItem(info.nGameCode);
		if(item == null)
		{
			AddInfos(info);
		} else {
			item.AttachAppIcon();	
		}
	}
	
	public void AddInfos(APP_STATE info)
	{
		// A null entry is logged and skipped.
		if(info == null)
		{
			Debug.Log("OtherGamesInterface:AddInfos, #ERROR info == null");
			return;	
		}
		
		GameObject obj 				= NGUITools.AddChild(ugRoot.gameObject, pfITEM);
		OtherGamesItem item	= obj.GetComponent<OtherGamesItem>();

		item.UpdateInfo(info);	
		
		// The grid is laid out again after each item is added, so items added later from icon
		// callbacks are placed too.
		ugRoot.Reposition();		
	}
	
	// 기본이벤트 :Back
	private void OnBack()
	{
		// Goes home at once when there is no connection; otherwise the change waits until the
		// connection closes.
		OtherGamesSocketProcess.Instance.GotoSceneMainHome();
	}	
}
