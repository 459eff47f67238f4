/*
 * Runs a friend-search dialog. OnFind sends the typed nickname to FriendsSocketProcess, and
 * UpdateInfos takes the result and fills a grid with one FindFriendItem row per returned profile.
 * EnableWindow either raises the dialog and its results panel above other panels and fades in a
 * backing sprite, or pushes both below and empties the grid. Every refill and close goes through
 * ResetContents, which releases each row's photo texture before destroying the row.
 */
using UnityEngine;

public class PANEL_FindFriend : MonoBehaviour
{
    public static PANEL_FindFriend Instance;

    public UILabel ulTitle;
    public UILabel ulBtnFind;
    public UILabel ulBtnCancel;

    public UIInput uiNickName;
	public GameObject pfITEM;
	public UIGrid ugRoot;

    public UISprite sprWScreen;

    /// <summary>
    /// Mirrors the active state set by EnableWindow; read through isEnable.
    /// </summary>
    bool isVisiable = false;

	R_INFO_FINDFRIEND friendINFO;

    //---------------------------------------------------------------------------------------------
    // 일반적인 함수
    //---------------------------------------------------------------------------------------------
    void Awake()
    {
        Instance = this;
    }

    // Use this for initialization
    void Start()
    {
		EnableWindow(false);
        SetUIText();
    }

    void SetUIText()
    {
        ulTitle.text = LTEXTUI.get(LTEXTUIIDX.FRIENDS_T_FIND);
        ulBtnFind.text = LTEXTUI.get(LTEXTUIIDX.FRIENDS_B_FIND);
        ulBtnCancel.text = LTEXTUI.get(LTEXTUIIDX.COMMON_B_CANCEL);
        // The prompt is written into the field here, but EnableWindow(true) empties the field on
        // every open, so afterwards the prompt shows through defaultText.
        uiNickName.value = LTEXTUI.get(LTEXTUIIDX.FRIENDS_I_FIND_INPUT);
        uiNickName.defaultText = LTEXTUI.get(LTEXTUIIDX.FRIENDS_I_FIND_INPUT);
    }

    // Wall 스크린 조절....
    void SetBlendWallScreen(float blend)
    {
        sprWScreen.color = new Color(1.0f, 1.0f, 1.0f, blend);
    }

    // 해당 목록을 초기화 시킨다.
    void ResetContents()
    {
        FindFriendItem[] tempInfo = ugRoot.gameObject.GetComponentsInChildren<FindFriendItem>();

        int i;
        // Walks the rows from last to first. DestroyImmediate removes them at once, so a
        // Reposition later in the same frame lays out only the new rows.
        for (i = tempInfo.Length; i > 0; i--)
        {
            // The photo texture goes back to AvtDownloader before the row that shows it is
            // destroyed.
            AvtDownloader.Instance.SetBreakUITexture(tempInfo[i - 1].utPhoto);
            DestroyImmediate(tempInfo[i - 1].gameObject);
        }
    }

    //---------------------------------------------------------------------------------------------
    // 외부 호출 함수
    //---------------------------------------------------------------------------------------------
	public void UpdateInfos(R_INFO_FINDFRIEND infos)
	{
		// 아이템을 모두 지운다.....
		ResetContents();

		// 친구 Info 정보를 업데이트시킨다.
		friendINFO = infos;

		// Item 을 추가한다.
		for (int i = 0; i < friendINFO.lRESULTPROFILE.Count; i++)
		{
			// 구조를 통하여...
			GameObject newItem = NGUITools.AddChild(ugRoot.gameObject, pfITEM);
			FindFriendItem ptrItem = newItem.GetComponent<FindFriendItem>();

			// Each row gets its own profile plus the friend type shared by the whole result.
			ptrItem.UpdateInfo(friendINFO.lRESULTPROFILE[i], friendINFO.stFRIENDTYPE);
		}

		// 추가 후 출력....
		ugRoot.Reposition();
	}

    // Window 을 시작한다.
    public void EnableWindow(bool onOff)
    {
        if (onOff == true)
        {
            // Parent ( Wall Window ) 도 Depth를 높혀줘야 한다.
            this.transform.localPosition = new Vector3(0.0f, 0.0f, -20.0f);
            // Depth 100 puts the dialog over lower panels, and the results panel is set to 110
            // below so the rows draw above the dialog itself.
            this.gameObject.GetComponent<UIPanel>().depth = 100;

            SetBlendWallScreen(0.0f);
            AniTickMgrMain.Instance.AddAniObject(sprWScreen.gameObject, false);
            // The backing sprite starts fully transparent, and the animation manager blends its
            // alpha from 0 to 0.70 over a span of 60.
            AniTickMgrMain.Instance.SetAniBlend(sprWScreen.gameObject, sprWScreen, (int)60, 0.00f, 0.70f);
            AniTickMgrMain.Instance.EnableActiveMode(sprWScreen.gameObject, true, AniTickMgrMain.Instance.aniAutoDel);

            // Field를 초기화....
            uiNickName.value = string.Empty;

            // 부모 UIPanel 설정 - 검색 결과 Item - UITable
            ugRoot.transform.parent.gameObject.GetComponent<UIPanel>().depth = 110;
        }
        else
        {
            // Parent ( Wall Window ) 도 Depth를 낮춰준다.
            this.transform.localPosition = new Vector3(0.0f, 0.0f, 10.0f);
            // While hidden, the negative depths and a z of 10 push both panels behind the others.
            this.gameObject.GetComponent<UIPanel>().depth = -100;

            ugRoot.transform.parent.gameObject.GetComponent<UIPanel>().depth = -110;

            // 검색 결과를 삭제한다.
            ResetContents();
        }
        this.gameObject.SetActive(onOff);

        this.isVisiable = onOff;
    }

    public bool isEnable()
    {
        return isVisiable;
    }

    //---------------------------------------------------------------------------------------------
    // Call Back
    //---------------------------------------------------------------------------------------------
	void OnFind()
	{
		// An empty field sends no request.
		if (uiNickName.value.Length == 0)
			return;

		FriendsSocketProcess.Instance.PP_FindFriend(uiNickName.value);
	}

    void OnCancel()
    {
        // Window 를 비활성화 시킨다....
        EnableWindow(false);
    }
}
