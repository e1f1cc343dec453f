/*
 * Shows one score tier's rewards with a claim button and closes itself when clicked. SetInfo
 * builds a list of up to four rewards from the template, chooses which button shows from the
 * tier's state, and keeps the data. OnBtnGetAwardClick later uses that data to send the claim
 * request. SetInfo therefore has to run before the claim click.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIClubBoxRewardPanel : UIPanelCtrlBase
{
	public UIButton3		btnGetAward;
	public UIButton3		btnCanNotGetAward;
	public UILabel	lblGetAward;
	public UILabel lblCanNotGetAward;
	public AwardGridCtrl	awardGrid;

	/// <summary>
	/// Kept by SetInfo so the claim handler can read the tier's scoreID.
	/// </summary>
	private ClubScoreData clubScoreData;


	protected override void _OnOpen(params object[] obj)
	{
		
	}

	protected override void _OnClose()
	{
		
	}
	/// <summary>
	/// 填充
	/// </summary>
	/// <param name="data"></param>
	public void SetInfo(ClubScoreData data)
	{
		clubScoreData=data;
		List<RewardData> tmpList = new List<RewardData>();
		// A slot whose type is 0 is skipped, so the list keeps slot order and holds zero to four
		// rewards. For example, types 3, 0, 5, 0 give two entries.
		if (data.tmpl.rewardType1 != 0)
		{
			RewardData tmpReward= new RewardData();
			tmpReward.rewardKind=data.tmpl.rewardType1;
			tmpReward.rewardId = data.tmpl.rewardID1;
			tmpReward.rewardCount = data.tmpl.rewardNum1;
			tmpList.Add(tmpReward);
		}
		if (data.tmpl.rewardType2 != 0)
		{
			RewardData tmpReward= new RewardData();
			tmpReward.rewardKind=data.tmpl.rewardType2;
			tmpReward.rewardId = data.tmpl.rewardID2;
			tmpReward.rewardCount = data.tmpl.rewardNum2;
			tmpList.Add(tmpReward);
		}
		if (data.tmpl.rewardType3 != 0)
		{
			RewardData tmpReward = new RewardData();
			tmpReward.rewardKind = data.tmpl.rewardType3;
			tmpReward.rewardId = data.tmpl.rewardID3;
			tmpReward.rewardCount = data.tmpl.rewardNum3;
			tmpList.Add(tmpReward);
		}
		if (data.tmpl.rewardType4 != 0)
		{
			RewardData tmpReward = new RewardData();
			tmpReward.rewardKind = data.tmpl.rewardType4;
			tmpReward.rewardId = data.tmpl.rewardID4;
			tmpReward.rewardCount = data.tmpl.rewardNum4;
			tmpList.Add(tmpReward);
		}
		// Both labels get the same text. Only Reached shows the active claim button; UnReach and
		// Finished show the inactive one. Any other state hides both buttons and leaves the labels
		// as they were.
		if (data.state==ClubScoreRewardState.Reached)
		{
			lblGetAward.text = StormLocalization.Get("FB_Award_CanGet");
			lblCanNotGetAward.text  = StormLocalization.Get("FB_Award_CanGet");
			btnGetAward.gameObject.SetActive(true);
			btnCanNotGetAward.gameObject.SetActive(false );
		}
		else if (data.state ==ClubScoreRewardState.UnReach)
		{
			lblGetAward.text = StormLocalization.Get("FB_Award_NotReach");
			lblCanNotGetAward.text = StormLocalization.Get("FB_Award_NotReach");
			btnGetAward.gameObject.SetActive(false);
			btnCanNotGetAward.gameObject.SetActive(true);
		}
		else if (data.state == ClubScoreRewardState.Finished)
		{
			lblGetAward.text = StormLocalization.Get("FB_Award_AlreadyGet");
			lblCanNotGetAward.text = StormLocalization.Get("FB_Award_AlreadyGet");
			btnGetAward.gameObject.SetActive(false);
			btnCanNotGetAward.gameObject.SetActive(true);
		}
		else
		{
			btnGetAward.gameObject.SetActive(false);
			btnCanNotGetAward.gameObject.SetActive(false);
		}
		// The grid is filled even when no slot had a reward, so it then gets an empty list.
		awardGrid.ShowAwards(tmpList,false,false,0);
	}

	public void OnBtnGetAwardClick()
	{
		// Sends the tier's scoreID with the club id from ClubDataCenter and closes at once,
		// without waiting for a reply.
		ClubCGMessage.CG_Get_Score_Reward(clubScoreData.tmpl.scoreID,ClubDataCenter.clubInfo.id,true);
		CloseClick();
	}
	
	public void OnClick()
	{
		CloseClick();
	}
}
