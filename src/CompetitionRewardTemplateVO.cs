/*
 * Serializable record of seven ints: comRewardID, comType, comFrequency, comResult, and one reward
 * type, ID and count.
 */
using System;
using UnityEngine;


[Serializable]
public class CompetitionRewardTemplateVO
{
	public int comRewardID;
	public int comType;
	public int comFrequency;
	public int comResult;
	public int rewardType;
	public int rewardID;
	public int rewardNum;

}
