using System;
using UnityEngine;


public class LinkRecommendInfo {
	/// <summary>
	/// -1 marks an entry that has been reset or not yet filled.
	/// </summary>
	public int active;		//!< 활성화 여부(net 에서 구분하는 용도)
	public RecommendListType itemType;
	public string szName;		//!< 추천인 name
	public string szData;		//!< 추천인 node id
	public bool isSelected;		//!< 추천리스트에 리스트를 사용할 때 true가 되어 리스트의 버튼이 찍힌상태
	
	// 화면 출력처리용		
	public GameObject linkObject;	//!< UI Object
	public bool bEnable;		//!< UI Object's Enable
	public bool bShow;		//!< UI Object's Show
	public bool bReadyUpdate;	//!< UI Update enable/disable
	public int tempFindIndex;	// 임시 저장된 추천인을 찾을 때 사용

	public LinkRecommendInfo()
	{
		Reset();
	}
	
	/// <summary>
	/// tempFindIndex and itemType are left alone by Reset and keep their old values.
	/// </summary>
	public void Reset()
	{
		active = -1;
		szName = string.Empty;
		szData = string.Empty;
		isSelected = false;
		
		linkObject = null;
		bEnable = false;
		bShow = false;
		bReadyUpdate = false;
	}
}
