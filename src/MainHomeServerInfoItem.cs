/*
 * Shows one server list row whose bar color and width reflect a user percentage; DisableItem fades
 * the row to 20% alpha and clears bEnabled.
 */
using UnityEngine;

public class MainHomeServerInfoItem : MonoBehaviour
{
	public UILabel ulServerInfo = null;
	public UISprite usBar = null;
	public bool bEnabled = true;
	public stINFO_CHANNELLIST info = null;
	public stINFO_CHANNELLISTEXT infoExt = null;
	public void SetInfoMessage(string msg)
	{
		this.ulServerInfo.text = msg;
	}
	/// <summary>
	/// Clamps per to 0 to 100, then buckets it: full or above 98 is red, above 35 orange, and above
	/// 20 green, all at full width; above 10 gives half width and above 0 a third. For example, 15
	/// becomes 50 and a width of 92.
	/// </summary>
	public void SetUsersPerServer(int per, bool isfull)
	{
		if (per > 100)
		{
			per = 100;
		}
		if (per < 0)
		{
			per = 0;
		}
		if (isfull || per > 98)
		{
			per = 100;
			this.usBar.color = new Color(0.6666667f, 0f, 0f, 1f);
		}
		else if (per > 35)
		{
			per = 100;
			this.usBar.color = new Color(0.9960785f, 0.47058827f, 0f, 1f);
		}
		else if (per > 20)
		{
			per = 100;
			this.usBar.color = new Color(0f, 0.8f, 0f, 1f);
		}
		else if (per > 10)
		{
			per = 50;
			this.usBar.color = new Color(0f, 0.8f, 0f, 1f);
		}
		else if (per > 0)
		{
			per = 33;
			this.usBar.color = new Color(0f, 0.8f, 0f, 1f);
		}
		float barWidth = (float)per / 100f;
		barWidth *= 184f;
		// A zero percentage hides the bar and leaves its width unchanged.
		if (per == 0)
		{
			this.usBar.enabled = false;
		}
		else
		{
			this.usBar.width = (int)barWidth;
		}
	}
	public void DisableItem()
	{
		this.bEnabled = false;
		// Only alpha changes, so the label and bar keep their colors.
		this.ulServerInfo.color = new Color(this.ulServerInfo.color.r, this.ulServerInfo.color.g, this.ulServerInfo.color.b, 0.2f);
		this.usBar.color = new Color(this.usBar.color.r, this.usBar.color.g, this.usBar.color.b, 0.2f);
	}
}
