/*
 * Serializable record of level data with no logic: ints and strings, three pairs of an int
 * levelGiftSet field and a string starGift field, and one int array.
 */
using System;
using UnityEngine;


[Serializable]
public class BattleLevelInfoVO
{
	public int levelID;
	public string levelInfoName;
	public string levelInfoDesc;
	public int bgID;
	public int levelGiftBg;
	public int levelGiftSet1;
	public string starGift1;
	public int levelGiftSet2;
	public string starGift2;
	public int levelGiftSet3;
	public string starGift3;
	public int nextLevel;
	public int soundID1;
	/// <summary>
	/// soundID2 is the only array here, so its length can differ per record and can be zero.
	/// </summary>
	public int[] soundID2;
	public string battleNumber;
	public string modelName;

}
