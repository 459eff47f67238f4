/*
 * Plain component carrying _nAvtIndex, _szAvtCode and the _bCurMyAvt flag.
 */
using UnityEngine;

public class ITEM_AVT : MonoBehaviour
{
	public int _nAvtIndex;
	public bool _bCurMyAvt;
	public string _szAvtCode = string.Empty;
}
