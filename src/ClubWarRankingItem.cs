/*
 * Fills one row of the club war ranking grid from a ClubWarRankInfo. Ranks up to three use image
 * assets looked up by rank in the CommonDefine tables; any other rank is written as text. The
 * remaining labels and VIP controls are copied straight from the entry.
 */
using UnityEngine;

public class ClubWarRankingItem : UISuperGridItemCtrl
{
	public ClubWarRankInfo clubWarRankInfo;
	public UILabel rankLabel;
	public UIImageCtrl rankImage;
	public UIImageCtrl rankIcon;
	public UILabel nameLabel;
	public UILabel clubMenberNum;
	public UILabel leaderLabel;
	public UILabel lblContribute;
	public UIVIPCtrl leaderVip;
	public UIBlueDiamondCtrl blueVip; 

	public override void SetInfo(UISuperGridItemInfo data)
	{
		clubWarRankInfo = data.mDataBase as ClubWarRankInfo;
		// Any rank of 3 or below indexes RankingNum and RankingNumIcon directly, so those tables
		// need an entry at each such rank; rankIcon is only set in this branch.
		if (clubWarRankInfo.clubRank <= 3) {
			rankLabel.gameObject.SetActive (false);
			rankImage.gameObject.SetActive (true);
			rankImage.SetImage (CommonDefine.RankingNum [clubWarRankInfo.clubRank]);
			rankIcon.SetImage (CommonDefine.RankingNumIcon [clubWarRankInfo.clubRank]);
		} else {
			rankLabel.gameObject.SetActive (true);
			rankImage.gameObject.SetActive (false);
			rankLabel.text = clubWarRankInfo.clubRank.ToString ();
		}
		nameLabel.text = clubWarRankInfo.clubName;
		leaderLabel.text = clubWarRankInfo.leaderName;
		lblContribute.text = clubWarRankInfo.contribute.ToString ();
		leaderVip.SetVIP (clubWarRankInfo.vipLevel);
		blueVip.SetBlueVipInfo (clubWarRankInfo.showBuleVipLevel,clubWarRankInfo.showBuleVipState, clubWarRankInfo.showYellowVipLevel, clubWarRankInfo.showYellowVipState);
	}
}
