/*
 * Serializable record of twenty ints: rewardID and roundsID, then six groups of reward type, ID
 * and count. rewardID is distinct from rewardID1 to rewardID6.
 */
using System;
using UnityEngine;


[Serializable]
public class ClubWarRewardTemplateVO
{
	public int rewardID;
	public int roundsID;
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
	public int rewardType5;
	public int rewardID5;
	public int rewardNum5;
	public int rewardType6;
	public int rewardID6;
	public int rewardNum6;
}
