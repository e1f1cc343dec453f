/*
 * Grid row that hands its item, cast with as to RewardData, to an AwardCtrl.
 */
using UnityEngine;

public class GoldenEggSuperAwardItemCtrl : UISuperGridItemCtrl {
	public AwardCtrl awardCtrl;
	public override void SetInfo(UISuperGridItemInfo data) 
	{
		RewardData rewardData = data.mDataBase as RewardData;
		awardCtrl.SetRewardData(rewardData, false, false, 0f);

	}
}
