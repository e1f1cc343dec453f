/*
 * Fills one row of a boss-kill ranking list from the item data. The top three ranks show a medal
 * image and hide the rank number, and other ranks show the number. Name, level, kill count and
 * head image come from the same record.
 */
using UnityEngine;

public class UIEliteRankItemDetail : UISuperGridItemCtrl
{
	public override void SetInfo(UISuperGridItemInfo data)
	{
		// Missing or wrong-typed data only logs and leaves the row as it was.
		if (data == null || data.mDataBase == null)
		{
			TDDebug.LogUI("UIFbRankItemDetail.SetInfo has no data.");
			return;
		}
		if (!(data.mDataBase is RankInfo))
		{
			TDDebug.LogUI("UIFbRankItemDetail.SetInfo got different TYPE response." + data.mDataBase.GetType());
			return;
		}
		ElisitcopyKillBossRankInfo elisitcopyKillBossRankInfo = data.mDataBase as ElisitcopyKillBossRankInfo;
		int imageId = 0;
		int rank = elisitcopyKillBossRankInfo.rank;
		// Ranks 1, 2 and 3 map to their own image ids; any other rank keeps 0.
		if (rank != 1)
		{
			if (rank != 2)
			{
				if (rank == 3)
				{
					imageId = 9003011;
				}
			}
			else
			{
				imageId = 9003010;
			}
		}
		else
		{
			imageId = 9003009;
		}
		if (this.oneOfThreeIcon != null && imageId != 0)
		{
			this.oneOfThreeIcon.SetImage(imageId);
		}
		this.oneOfThreeIcon.gameObject.SetActive(imageId != 0);
		if (this.rankLbl != null)
		{
			this.rankLbl.text = elisitcopyKillBossRankInfo.rank.ToString();
		}
		// The number is shown only when no medal image was picked, so rank 7 shows the label "7".
		this.rankLbl.gameObject.SetActive(imageId == 0);
		if (this.nameLbl != null)
		{
			this.nameLbl.text = elisitcopyKillBossRankInfo.name;
		}
		if (this.levelLbl != null)
		{
			this.levelLbl.text = elisitcopyKillBossRankInfo.lv.ToString();
		}
		if (this.progressLbl != null)
		{
			this.progressLbl.text = elisitcopyKillBossRankInfo.killBossCount.ToString();
		}
		if (this.headIcon != null)
		{
			this.headIcon.SetImage(elisitcopyKillBossRankInfo.image);
		}
	}

	public UIImageCtrl oneOfThreeIcon;

	public UILabel rankLbl;

	public UILabel nameLbl;

	public UILabel levelLbl;

	public UILabel progressLbl;

	public UIImageCtrl headIcon;
}
