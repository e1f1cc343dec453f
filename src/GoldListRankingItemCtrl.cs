/*
 * Fills one ranking row with avatar, name, "LV." plus level, VIP badge, ranked value and place.
 * The ranking type in item.type picks the charge or consume tag and decides whether the value
 * label is visible. SetRank then shows an icon for places of 3 or below and plain text for the
 * rest.
 */
using UnityEngine;
public class GoldListRankingItemCtrl : UISuperGridItemCtrl 
{
	public UIImageCtrl headImage;	 //玩家头像
	public UILabel nameLabel;		 //玩家名字
	public UIImageCtrl rankImage;	 //排名
	public UIImageCtrl rankIcon;
	public UILabel levellabel;		 //玩家等级
	public UILabel rankLabel;		 //玩家排名
	public UIVIPCtrl vipCtrl;		 //VIP
	public UILabel rankingTagLabel;  //排行
	public UILabel rankingValueLabel;//充值值
	public override void SetInfo(UISuperGridItemInfo data)
	{
		GoldListRankingInfo item = (GoldListRankingInfo) data.mDataBase;
		if (item == null)
		{
			return ;
		}

		
		headImage.SetImage(item.catonRankInfo.image);
		nameLabel.text = item.catonRankInfo.name;
		levellabel.text = "LV."+item.catonRankInfo.level;
		vipCtrl.SetVIP(item.catonRankInfo.vipLevel);
		switch (((GoldListRankingStageType) item.type)) 
		{
		case GoldListRankingStageType.TYPE_CHARGE_DAY:
			rankingTagLabel.text = StormLocalization.Get("GoldListRanking_Charge");
			rankingValueLabel.gameObject.SetActive(true);
			break;
		case GoldListRankingStageType.TYPE_CHARGE_FINALIMPERIAL:
		case GoldListRankingStageType.TYPE_CHARGE_METROPOLITAN:
		case GoldListRankingStageType.TYPE_CHARGE_PROVINCIAL:
			rankingTagLabel.text = StormLocalization.Get("GoldListRanking_Charge");
			// For stage charge rows the value is visible only when the data center value is
			// positive and chargeStage is at most this row's type. Example: chargeStage 4 shows
			// the value on types 4 and 5 but hides it on type 3.
			rankingValueLabel.gameObject.SetActive(GoldListRankingDataCenter.value > 0 && GoldListRankingDataCenter.chargeStage <= item.type);
			break;
		case GoldListRankingStageType.TYPE_CONSUME_DAY:
		case GoldListRankingStageType.TYPE_CONSUME_FINALIMPERIAL:
		case GoldListRankingStageType.TYPE_CONSUME_METROPOLITAN:
		case GoldListRankingStageType.TYPE_CONSUME_PROVINCIAL:
			rankingTagLabel.text = StormLocalization.Get("GoldListRanking_Consume");
			rankingValueLabel.gameObject.SetActive(true);
			// A type outside these cases leaves the tag text and the value label's visibility as
			// they were.
			break;

		}
		
		// The value text is written whether or not the label is visible.
		rankingValueLabel.text = item.catonRankInfo.value.ToString();
		SetRank (item.rank );
	
	}

	public void SetRank(int rank)
	{
		// Ranks of 3 or below, including 0 and negative ranks, index CommonDefine.RankingNumIcon
		// directly.
		if (rank <= 3)
		{
			rankLabel.gameObject.SetActive(false);
			rankIcon.gameObject.SetActive(true);
			rankIcon.SetImage(CommonDefine.RankingNumIcon[rank]);
		}
		else
		{
			rankLabel.gameObject.SetActive(true);
			rankIcon.gameObject.SetActive(false);
			rankImage.gameObject.SetActive(true);
			rankLabel.text = rank.ToString();
		}
	}
	
}
