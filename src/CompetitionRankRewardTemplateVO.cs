/*
 * Serializable record of twenty ints: ID, awardPrizes, topLimit and lowerLimit, five groups of
 * item type, ID and count, and a trailing tapLimit.
 */
using System;
using UnityEngine;


[Serializable]
public class CompetitionRankRewardTemplateVO
{
	public int ID;
	public int awardPrizes;
	public int topLimit;
	public int lowerLimit;
	public int itemType1;
	public int itemID1;
	public int itemNum1;
	public int itemType2;
	public int itemID2;
	public int itemNum2;
	public int itemType3;
	public int itemID3;
	public int itemNum3;
	public int itemType4;
	public int itemID4;
	public int itemNum4;
	public int itemType5;
	public int itemID5;
	public int itemNum5;
	/// <summary>
	/// tapLimit comes after the five item groups, apart from topLimit and lowerLimit.
	/// </summary>
	public int tapLimit;

}
