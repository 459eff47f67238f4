using UnityEngine;

public class ITEM_ROOM : MonoBehaviour
{
	public stROOODATA _stRoom;
	public int _nRoomIndex = -1;
}
