/*
 * Component pairing an stROOMINFO with a room index that defaults to -1.
 */
using UnityEngine;

public class ITEM_ROOM : MonoBehaviour
{
	public stROOMINFO _stRoom;
	public int _nRoomIndex = -1;
}
