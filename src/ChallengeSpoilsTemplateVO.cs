/*
 * Serializable record shaped like BattleSpoilsTemplateVO except that its ten item groups have no
 * description string. It holds an int spoilsID, a spoilsDesc, a randType, then item1 to item10,
 * each as type, ID, count and weight.
 */
using System;
using UnityEngine;


[Serializable]
public class ChallengeSpoilsTemplateVO
{
	public int spoilsID;
	public string spoilsDesc;
	public int randType;
	public int item1Type;
	public int item1ID;
	public int item1Count;
	/// <summary>
	/// Each group has four fields, one fewer than the battle spoils groups, so the two layouts do
	/// not line up field for field.
	/// </summary>
	public int item1Weight;
	public int item2Type;
	public int item2ID;
	public int item2Count;
	public int item2Weight;
	public int item3Type;
	public int item3ID;
	public int item3Count;
	public int item3Weight;
	public int item4Type;
	public int item4ID;
	public int item4Count;
	public int item4Weight;
	public int item5Type;
	public int item5ID;
	public int item5Count;
	public int item5Weight;
	public int item6Type;
	public int item6ID;
	public int item6Count;
	public int item6Weight;
	public int item7Type;
	public int item7ID;
	public int item7Count;
	public int item7Weight;
	public int item8Type;
	public int item8ID;
	public int item8Count;
	public int item8Weight;
	public int item9Type;
	public int item9ID;
	public int item9Count;
	public int item9Weight;
	public int item10Type;
	public int item10ID;
	public int item10Count;
	public int item10Weight;

}
