/*
 * Component for one ante button, holding its amount and text; set_Default swaps the skin sprite
 * and colours between selected and unselected.
 */
using UnityEngine;

public class ITEM_ANTI : MonoBehaviour
{
	public UISprite ussBtnSkin;

	public UILabel ulMoney;
	public UISprite usGoldMark;

	public long _nAntiMoney;
	public stANTE_INFO_99 TempANTE = new stANTE_INFO_99();
	public string _szAntiMoney = string.Empty;

	public void set_Default(bool bSet)
	{
		if (bSet == true)
		{
			ussBtnSkin.spriteName = "b_makeblue";
			// Under 100 the label turns grey, otherwise light pink, the same threshold Show uses
			// for silver and gold marks.
			if(_nAntiMoney < 100)
			{
				ulMoney.color = new Color(0.8f, 0.8f, 0.8f, 1f);
			}
			else
			{
				ulMoney.color = new Color(1f, 0.8f, 1f, 1f);
			}
			usGoldMark.color = new Color(1f, 1f, 1f, 1f);
		}
		else
		{
			ussBtnSkin.spriteName = "b_blue_off";
			ulMoney.color = new Color(0.1f, 0.1f, 0.1f, 1f);
			usGoldMark.color = new Color(0.5f, 0.5f, 0.5f, 1f);
		}
	}
}
