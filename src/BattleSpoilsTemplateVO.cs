/*
 * Serializable record with no logic: an int spoilsID, a spoilsDesc string, an int randType, then
 * ten groups item1 to item10 of five fields each, in the order type, ID, description, count and
 * weight. The group count is fixed by the fields, so a record cannot hold more than ten groups.
 */
using System;
using UnityEngine;


[Serializable]
public class BattleSpoilsTemplateVO
{
	public int spoilsID;
	public string spoilsDesc;
	public int randType;
	public int item1Type;
	public int item1ID;
	public string item1Desc;
	public int item1Count;
	/// <summary>
	/// Weights are plain ints, and this type enforces no range or total on them. Any weighted pick
	/// over the groups must handle zero weights itself.
	/// </summary>
	public int item1Weight;
	public int item2Type;
	public int item2ID;
	public string item2Desc;
	public int item2Count;
	public int item2Weight;
	public int item3Type;
	public int item3ID;
	public string item3Desc;
	public int item3Count;
	public int item3Weight;
	public int item4Type;
	public int item4ID;
	public string item4Desc;
	public int item4Count;
	public int item4Weight;
	public int item5Type;
	public int item5ID;
	public string item5Desc;
	public int item5Count;
	public int item5Weight;
	public int item6Type;
	public int item6ID;
	public string item6Desc;
	public int item6Count;
	public int item6Weight;
	public int item7Type;
	public int item7ID;
	public string item7Desc;
	public int item7Count;
	public int item7Weight;
	public int item8Type;
	public int item8ID;
	public string item8Desc;
	public int item8Count;
	public int item8Weight;
	public int item9Type;
	public int item9ID;
	public string item9Desc;
	public int item9Count;
	public int item9Weight;
	public int item10Type;
	public int item10ID;
	public string item10Desc;
	public int item10Count;
	public int item10Weight;

}
