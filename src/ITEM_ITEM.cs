/*
 * Component holding UI labels plus a CHARGE_TYPE, index, _nGoldHi/_nGoldLo, cash amount and code.
 */
using UnityEngine;

public class ITEM_ITEM : MonoBehaviour
{
	public UILabel ulGold;
	public UILabel ulCash;
	public UISprite usCashMark;
	
	public CHARGE_TYPE _Type;
	public int _nIndex;
	public int _nGoldHi;
	public int _nGoldLo;
	public int _nOnCash;
	public string _szCode = string.Empty;
	
	public void UpdateInfo()
	{
		
	}
}
