/*
 * Serializable record of twenty-six ints with no logic: eight leading ints, two reward groups,
 * three rewardLayer groups, then condition, conditionType and heroStar.
 */
using System;
using UnityEngine;


[Serializable]
public class EndlessDekaronTemplateVO
{
	public int ID;
	public int layer;
	public int wave;
	public int heroLv;
	public int grade;
	public int heroNum;
	public int fightingForce;
	public int star;
	public int rewardType1;
	public int rewardID1;
	public int rewardNum1;
	public int rewardType2;
	public int rewardID2;
	public int rewardNum2;
	/// <summary>
	/// The rewardLayer groups are a set of three separate from the two reward groups above, each in
	/// type, ID, count order.
	/// </summary>
	public int rewardLayerType1;
	public int rewardLayerID1;
	public int rewardLayerNum1;
	public int rewardLayerType2;
	public int rewardLayerID2;
	public int rewardLayerNum2;
	public int rewardLayerType3;
	public int rewardLayerID3;
	public int rewardLayerNum3;
	public int condition;
	public int conditionType;
	public int heroStar;

}
