/*
 * Row of a rolling list that formats one donation log line: donor name, requester name, fragment
 * count, and the hero name found by the chip id with its last two digits dropped.
 */
using UnityEngine;
using System.Collections.Generic;

public class ClubDonationLogItem : UICirculationRollingListItemBase 
{

	public UILabel lblLog;

	public override void SetData (int dataIndex, object dataList)
	{
		List<DonateInfo> donationLogList = dataList as List<DonateInfo>;
		if(donationLogList == null)
		{
			Debug.LogError("dataList is null");
			return;
		}

		//if don't have dataIndex
		if (dataIndex < 0 || dataIndex >= donationLogList.Count)
		{
			Debug.LogError("dataIndex is out of range");
			return;
		}

		HeroTemplateVO heroTemplateVO = StaticDataCenter.GetHeroTemplate (donationLogList[dataIndex].chipId/100);

		lblLog.text = string.Format (StormLocalization.Get ("Club_Donation_RequestLog"),donationLogList[dataIndex].donateName, 
		                             donationLogList[dataIndex].requestName,
		                             donationLogList[dataIndex].chipNum, StormLocalization.Get (heroTemplateVO.nameType));
	}
}
