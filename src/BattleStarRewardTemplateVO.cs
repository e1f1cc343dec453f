/*
 * Serializable record holding an int ID and an int chapterGiftSet1. It then has four groups of
 * starGift type, ID and count ints, an icon string and an int array.
 */
using System;
using UnityEngine;


[Serializable]
public class BattleStarRewardTemplateVO
{
	public int ID;
	public int chapterGiftSet1;
	public int starGiftType1;
	public int starGiftID1;
	public int starGiftNum1;
	public int starGiftType2;
	public int starGiftID2;
	public int starGiftNum2;
	public int starGiftType3;
	public int starGiftID3;
	public int starGiftNum3;
	public int starGiftType4;
	public int starGiftID4;
	public int starGiftNum4;
	public string starGiftIcon;
	/// <summary>
	/// Effect is an array, so its length varies per record and may be zero.
	/// </summary>
	public int[] Effect;

}
