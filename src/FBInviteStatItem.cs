/// <summary>
/// Fills an invite-reward row: the label shows the friend count, and the icon tier is chosen by
/// count (100 or more, 50 or more, 30 or more, else the lowest). Label and icon turn gray when
/// nISGET is 1 and white otherwise.
/// </summary>
public class FBInviteStatItem : UnityEngine.MonoBehaviour
{
	public void UpdateStat(stINFO_FBINVITEDATA info)
	{
		this.stInfo = info;
		this.ulFriendsCount.text = info.nINVITECOUNT.ToString() + " Friends";
		if (info.nINVITECOUNT >= 100)
		{
			this.usFriendIcon.spriteName = "invitegold_4";
		}
		else
		{
			if (info.nINVITECOUNT >= 50)
			{
				this.usFriendIcon.spriteName = "invitegold_3";
			}
			else
			{
				if (info.nINVITECOUNT >= 30)
				{
					this.usFriendIcon.spriteName = "invitegold_2";
				}
				else
				{
					this.usFriendIcon.spriteName = "invitegold_1";
				}
			}
		}
		if (info.nISGET == 1)
		{
			this.ulFriendsCount.color = UnityEngine.Color.gray;
			this.usFriendIcon.color = UnityEngine.Color.gray;
		}
		else
		{
			this.ulFriendsCount.color = UnityEngine.Color.white;
			this.usFriendIcon.color = UnityEngine.Color.white;
		}
	}

	public UILabel ulFriendsCount;

	public UISprite usFriendIcon;

	private stINFO_FBINVITEDATA stInfo;
}
