/*
 * Serializable record of fifteen ints: rewardID, jobType and jobNum, then four groups of reward
 * type, ID and count. rewardID is a separate field from rewardID1 to rewardID4.
 */
using System;
using UnityEngine;


[Serializable]
public class ClubJobRewardTemplateVO
{
	public int rewardID;
	public int jobType;
	public int jobNum;
	public int rewardType1;
	public int rewardID1;
	public int rewardNum1;
	public int rewardType2;
	public int rewardID2;
	public int rewardNum2;
	public int rewardType3;
	public int rewardID3;
	public int rewardNum3;
	public int rewardType4;
	public int rewardID4;
	public int rewardNum4;
}
