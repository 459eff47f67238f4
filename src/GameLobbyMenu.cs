/*
 * Handles lobby menu input. Escape and the back handler return to the main home scene. Quick join
 * and make room forward to GameLobbySocketProcess, and help pauses socket processing before
 * switching scenes. The sort handlers flip one of four shared direction flags and pass it to
 * GameLobbyRoomInfos. Handlers for layouts A, B and C flip the same flags, so a sort in one layout
 * changes the starting direction in another.
 */
using UnityEngine;

public class GameLobbyMenu : MonoBehaviour 
{	
	public	static GameLobbyMenu 
		Instance;
	
	/// <summary>
	/// All flags start true and are flipped before use, so the first sort on a column passes false.
	/// </summary>
	private bool // Switch UP AND DOWN Sort
		bSortTypeRoomNoToHigh = true,
		bSortTypeSpeedToHigh = true,
		bSortTypeAnteToHigh = true,
		bSortTypeUserToHigh = true;
	
	void Awake()
	{
		Instance = this;
	}
	
	void Start()
	{		
	}
	
	void Update()
	{
		if(Input.GetKeyUp(KeyCode.Escape))
			OnBack();
	}
	
	private void OnBack()
	{
		GameLobbySocketProcess.Instance.GotoSceneMainHome();
	}
	
	private void OnQuickJoin()
	{
		GameLobbySocketProcess.Instance.OnQuickJoin();
	}
	
	private void OnMakeRoom()
	{
		GameLobbySocketProcess.Instance.OnMakeRoom();
	}
	
	private void OnHelp()
	{
		// Socket processing is paused before leaving for the help scene.
		GameLobbySocketProcess.Instance.PauseSocketProcess(true);
		gPTBuffer.SceneHelp();
	}
	
	private void OnSortTypeA_RoomNo()
	{
		bSortTypeRoomNoToHigh = !bSortTypeRoomNoToHigh;
		GameLobbyRoomInfos.Instance.SortTypeA_RoomNo(bSortTypeRoomNoToHigh);
	}
	
	private void OnSortTypeA_Option()
	{
		bSortTypeAnteToHigh = !bSortTypeAnteToHigh;
		GameLobbyRoomInfos.Instance.SortTypeA_Ante(bSortTypeAnteToHigh);
	}

	private void OnSortTypeA_User()
	{
		bSortTypeUserToHigh = !bSortTypeUserToHigh;
		GameLobbyRoomInfos.Instance.SortTypeA_User(bSortTypeUserToHigh);
	}
	
	/// <summary>
	/// The layout B handlers reuse the type A sort calls and the same flags.
	/// </summary>
	private void OnSortTypeB_RoomNo()
	{
		bSortTypeRoomNoToHigh = !bSortTypeRoomNoToHigh;
		GameLobbyRoomInfos.Instance.SortTypeA_RoomNo(bSortTypeRoomNoToHigh);
	}
	
	private void OnSortTypeB_Option()
	{
		bSortTypeAnteToHigh = !bSortTypeAnteToHigh;
		GameLobbyRoomInfos.Instance.SortTypeA_Ante(bSortTypeAnteToHigh);
	}

	private void OnSortTypeB_User()
	{
		bSortTypeUserToHigh = !bSortTypeUserToHigh;
		GameLobbyRoomInfos.Instance.SortTypeA_User(bSortTypeUserToHigh);
	}
	
	private void OnSortTypeC_RoomNo()
	{
		bSortTypeRoomNoToHigh = !bSortTypeRoomNoToHigh;
		GameLobbyRoomInfos.Instance.SortTypeC_RoomNo(bSortTypeRoomNoToHigh);
	}
	
	private void OnSortTypeC_Speed()
	{
		bSortTypeSpeedToHigh = !bSortTypeSpeedToHigh;
		GameLobbyRoomInfos.Instance.SortTypeC_Speed(bSortTypeSpeedToHigh);
	}
	
	private void OnSortTypeC_Option()
	{
		bSortTypeAnteToHigh = !bSortTypeAnteToHigh;
		GameLobbyRoomInfos.Instance.SortTypeC_Ante(bSortTypeAnteToHigh);
	}

	private void OnSortTypeC_User()
	{
		bSortTypeUserToHigh = !bSortTypeUserToHigh;
		GameLobbyRoomInfos.Instance.SortTypeC_User(bSortTypeUserToHigh);
	}
}
