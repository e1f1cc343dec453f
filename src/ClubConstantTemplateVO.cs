/*
 * Serializable record of 29 public int fields under clubConstID, with no methods. Every value is a
 * plain int, so any unit for the time or count fields is set by the code that reads them.
 */
using System;
using UnityEngine;


[Serializable]
public class ClubConstantTemplateVO
{
	public int clubConstID;
	public int createLv;
	public int createVip;
	public int createMoney;
	public int logNumMax;
	public int offLine;
	public int dismiss;
	public int costMoney;
	public int sendFeeLimit;
	public int getFeeLimit;
	public int clubFeeTime;
	public int battleTime;
	public int closeTime;
	public int helpNum;
	public int accreditNum;
	public int clubShopRefreshTime;
	public int clubGrabShopRefreshTime;
	public int getContribution;
	public int clubBattleNum;
	public int clubBattleCost;
	public int feeDeleteTime;
	public int feeDeleteTime2;
	public int feeMsgNum;
	public int clubFbHelpTipNum;
	public int deputyHeadCount;
	public int noticeCount;
	public int declarationCount;
	/// <summary>
	/// ClubDonationTime and DonationMessageNum start with capitals, unlike the other fields;
	/// name-matched serialized data must use this exact casing.
	/// </summary>
	public int ClubDonationTime;
	public int DonationMessageNum;

}
