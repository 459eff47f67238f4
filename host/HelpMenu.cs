// Stands in for the help scene's own part (SCHelp holds no script of the project): its back button or Escape returns to the lobby.
using UnityEngine;

/// <summary>
/// The help scene (SCHelp, opened by GameLobbyMenu.OnHelp): the back button or Escape returns to the lobby,
/// whose Start asks the game server for the room list again.
/// </summary>
public class HelpMenu : MonoBehaviour
{
	void Update()
	{
		if (Input.GetKeyUp(KeyCode.Escape))
			OnBack();
	}

	void OnBack()
	{
		gPTBuffer.SceneLobby();
	}
}
