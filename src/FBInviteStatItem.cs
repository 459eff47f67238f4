public class FBInviteStatItem : UnityEngine.MonoBehaviour
{
	/// <summary>
	/// Picks the reward tier icon from the invite count: 100 or more is tier 4, 50 is tier 3, 30 is
	/// tier 2, and below 30 is tier 1.
	/// </summary>
	public void UpdateStat(stINFO_FBINVITEDATA info)
	{
		this.stInfo = info;
		this.ulFriendsCount.text = info.nINVITECOUNT.ToString() + " Friends";
		bool atLeast100 = info.nINVITECOUNT >= 100;
		if (atLeast100)
		{
			this.usFriendIcon.spriteName = "invitegold_4";
		}
		else
		{
			bool atLeast50 = info.nINVITECOUNT >= 50;
			if (atLeast50)
			{
				this.usFriendIcon.spriteName = "invitegold_3";
			}
			else
			{
				bool atLeast30 = info.nINVITECOUNT >= 30;
				if (atLeast30)
				{
					this.usFriendIcon.spriteName = "invitegold_2";
				}
				else
				{
					this.usFriendIcon.spriteName = "invitegold_1";
				}
			}
		}
		// A claimed reward (nISGET 1) is greyed out; any other value shows it in white.
		bool alreadyTaken = info.nISGET == 1;
		if (alreadyTaken)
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
