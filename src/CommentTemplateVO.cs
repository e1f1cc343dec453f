/*
 * Serializable record of an int id and three groups of itemReward type, ID and amount ints, with
 * no logic.
 */
using System;
using UnityEngine;


[Serializable]
public class CommentTemplateVO
{
	public int id;
	public int itemRewardType1;
	public int itemRewardID1;
	public int itemRewardAmount1;
	public int itemRewardType2;
	public int itemRewardID2;
	public int itemRewardAmount2;
	public int itemRewardType3;
	public int itemRewardID3;
	public int itemRewardAmount3;

}
