/*
 * Component storing a channel index that stays -1 until assigned.
 */
using UnityEngine;

public class ITEM_CHANNEL : MonoBehaviour
{
	public int _nChannelIndex = -1;
}
