/*
 * Serializable record of eighteen ints: numid, heroIconNum, seven fields change1 to change7, then
 * three groups of reward type, ID and count.
 */
using System;
using UnityEngine;


[Serializable]
public class ClubDodHeroTemplateVO
{
	public int numid;
	public int heroIconNum;
	public int change1;
	public int change2;
	public int change3;
	public int change4;
	public int change5;
	public int change6;
	public int change7;
	public int rewardType1;
	public int rewardID1;
	public int rewardNum1;
	public int rewardType2;
	public int rewardID2;
	public int rewardNum2;
	public int rewardType3;
	public int rewardID3;
	public int rewardNum3;
}
