/*
 * Shows the rewards for each rank range of the gold ranking. The panel sends the award request
 * with the type given as its first open argument and subscribes UpdateAwardList to the award data;
 * it unsubscribes on close. Incoming data fills the grid from GoldListRankingDataCenter.awardList,
 * and each row is drawn by GoldListRankingAwardItemCtrl.
 */
using UnityEngine;

public class GoldListRankingAwardItemCtrl : UISuperGridItemCtrl 
{
	public AwardGridCtrl rankingAwardGrid;
	public UILabel rankLabel;
	public UIImageCtrl rankIcon;
	public override void SetInfo(UISuperGridItemInfo data) 
	{
		GoldListAward item = ( GoldListAward)data.mDataBase;
		// The range picks the display. With min equal to max it is a single rank. A max of -1
		// means open-ended and uses the localized "from min onward" text. Otherwise it shows, for
		// example, min 4 and max 10 as "4~10".
		if (item.min == item.max)
		{
			SetRank(item.catonAwardInfo.rank);
		}
		else if (item.max == -1 )
		{
			rankLabel.gameObject.SetActive(true);
			rankIcon.gameObject.SetActive(false);
			rankLabel.text = string.Format(StormLocalization.Get("GoldListRanking{0}after"),item.min);
		}
		else 
		{
			rankLabel.gameObject.SetActive(true);
			rankIcon.gameObject.SetActive(false);
			rankLabel.text = item.min + "~" + item.max;
		}
		rankingAwardGrid.ShowAwards(item.catonAwardInfo.rewardList, false, false, 0f);
	}

	public void SetRank(int rank)
	{
		// Ranks of 3 or below index the CommonDefine icon tables by rank, so rank must be a valid
		// index there.
		if (rank <= 3)
		{
			rankLabel.gameObject.SetActive(false);
			rankIcon.gameObject.SetActive(true);
			rankIcon.SetImage(CommonDefine.RankingNum[rank]);
			rankIcon.SetImage(CommonDefine.RankingNumIcon[rank]);
		}
		else
		{
			rankIcon.gameObject.SetActive(false);
			rankLabel.gameObject.SetActive(true);
			rankLabel.text = rank.ToString();
		}
	}
}
public class GoldListRankingAwardPanel : UIPanelCtrlBase 
{

	public UISuperGrid  rankingAwardGrid;
	public GameObject rankingAwardItemGO;
	protected override void _OnOpen(params object[] obj)
	{
		base._OnOpen(obj);
		ChargeCGMessage.CG_Show_Caton_Award((int)obj[0], true);
		rankingAwardGrid.ClearObjList(true);
		DynamicDataCenter.RequestData(EmDataType.GoldListRanking_Award,UpdateAwardList,true);
	}


	protected override void _OnClose()
	{
		base._OnClose();
		DynamicDataCenter.RemoveCallBack(EmDataType.GoldListRanking_Award,UpdateAwardList);
	}


	public	void UpdateAwardList (params object[] paras)
	{
		if (paras.Length <= 0) 
		{
			return;
		}

		GC_Show_Caton_Award_Msg msg = (GC_Show_Caton_Award_Msg )paras[0];
		if (msg == null || msg.list == null)
		{
			return ;
		}

		// msg is only checked for content here; the rows come from the data center list, not from
		// msg.list.
		rankingAwardGrid.SetInfoList<GoldListAward>( GoldListRankingDataCenter.awardList,rankingAwardItemGO, false, true);
	}
}
