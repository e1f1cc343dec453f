/*
 * Serializable record of 22 public fields with no logic, mixing ints and strings with one float
 * and one bool.
 */
using System;
using UnityEngine;


[Serializable]
public class ChargeTemplateVO
{
	public int ID;
	public int isMonthCard;
	public int iconID;
	public string nameLangId;
	public string name;
	public string appstoreType;
	/// <summary>
	/// chargeRmb is the only float here, so it cannot hold every decimal amount exactly.
	/// </summary>
	public float chargeRmb;
	public int awardNum;
	public string rewardContent;
	public int firstGive;
	public int notFirstGive;
	public int monthCardDailyGet;
	/// <summary>
	/// isRecommoned is the only bool; its spelling must be kept so name-matched data fills it.
	/// </summary>
	public bool isRecommoned;
	public string firstGiveID;
	public string notFirstGiveID;
	public string platform;
	public int vipLimit;
	public int statusID;
	public int payType;
	public int monthCardDailyGetRewardType1;
	public int monthCardDailyGetRewardID1;
	public int monthCardDailyGetRewardNum1;

}
