using UnityEngine;

// 실제 배치될 방들
public class LinkRoomInfo {	
	public	int							active;
	public	int							nSortKey;							// smart sort key
	public 	stGAMEROOMINFO				roomInfo;
	public	stGAMEROOMINFOEXT			roomInfoExt;
	public	GameObject					linkObject;
	public	bool						bEnable;
	public	bool						bShow;								// 보여질지 말지 미리 선택..
	public	bool						bReadyUpdate;
	//-- 소팅 Key 추출 시 temp 값으로 사용함 --//
	public	int							tempFindIndex;
	
	public	LinkRoomInfo() {
		roomInfo					= new stGAMEROOMINFO();
		roomInfoExt					= new stGAMEROOMINFOEXT();
		Reset();
	}
	
	/// <summary>
	/// Reset leaves roomInfo and roomInfoExt as they are; only the constructor allocates them. An
	/// active value of -1 is the reset state.
	/// </summary>
	public	void		Reset() {
		active						= -1;
		nSortKey					= 0;
		linkObject					= null;
		bEnable						= false;
		bShow						= false;
		bReadyUpdate				= false;
	}
}
