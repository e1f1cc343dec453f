using System;
using UnityEngine;


/// <summary>
/// Fee row with two fixed reward slots plus a separate fee reward.
/// </summary>
[Serializable]
public class ClubFeeTemplateVO
{
	public int feeID;
	public string feeName;
	public int feeType;
	public int feeLevel;
	public int openLevel;
	public int vipLevel;
	public int costNum;
	public int clubexp;
	public int rewardType1;
	public int rewardID1;
	public int rewardNum1;
	public int rewardType2;
	public int rewardID2;
	public int rewardNum2;
	public int feeNum;
	public int feeRewardType;
	public int feeRewardID;
	public int feeRewardNum;
	/// <summary>
	/// Ratio bounds, with no ordering check here.
	/// </summary>
	public int maxRatio;
	public int minRatio;
	public int packetPic;

	/// <summary>
	/// Values of feeType; a red packet's giftState holds the feeType of the fee it was sent as.
	/// </summary>
	public enum FEETYPE
	{
		COMMONTYPE = 1
	}

}
