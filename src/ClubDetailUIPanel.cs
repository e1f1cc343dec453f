/*
 * Shows one club's details from the show-club-info message passed as the first open argument; the
 * announcement falls back to a localized default when empty, and the member count reads as
 * current/max, such as 12/30.
 */
using UnityEngine;

public class ClubDetailUIPanel : UIPanelCtrlBase
{
	public UILabel lblName;
	public UILabel lblLeaderName;
	public UILabel lblClubID;
	public UILabel lblRank;
	public UILabel lblMemberNum;
	public UILabel lblAnnouncement;

	protected override void _OnOpen (params object[] obj)
	{
		GC_Show_Club_Info_Msg clubDetailInfo = (GC_Show_Club_Info_Msg)obj[0];
		ShowCommunityDetailInfo (clubDetailInfo);
	}

	private void ShowCommunityDetailInfo(GC_Show_Club_Info_Msg detailInfo)
	{
		lblName.text = detailInfo.clubName;
		lblLeaderName.text = detailInfo.leadName;
		lblClubID.text = detailInfo.id.ToString ();
		lblRank.text = detailInfo.rank.ToString ();
		lblMemberNum.text = string.Format ("{0}/{1}",detailInfo.memberNum,detailInfo.maxMemberNum);

		lblAnnouncement.text = string.IsNullOrEmpty (detailInfo.notice) ? StormLocalization.Get ("ClubAffiche_Default") : detailInfo.notice.ToString ();
	}

	/// <summary>
	/// Closes the panel on any click routed here.
	/// </summary>
	public void OnClick()
	{
		CloseClick ();
	}
}
