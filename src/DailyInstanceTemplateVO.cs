/*
 * Serializable record of 26 fields with no logic, mixing ints and strings and ending in the string
 * array bounsShow.
 */
using System;
using UnityEngine;


[Serializable]
public class DailyInstanceTemplateVO
{
	public int ID;
	public string instanceName1;
	public string instanceNameID1;
	public string instanceName2;
	public string instanceNameID2;
	public int instanceType;
	public int icon;
	public int icon2;
	public int backgroundpic;
	public int background;
	public int level;
	public int openLv;
	public int showLv;
	public int battleID;
	public int rewardType;
	/// <summary>
	/// bonusType, battleMode, battleAwards and openWeek are held as strings, not ints.
	/// </summary>
	public string bonusType;
	public string battleMode;
	public string battleAwards;
	public string targetDes;
	public string openWeek;
	public string openName;
	public string openNameID;
	public int isVip;
	public int rewardIcon;
	public int monsterIcon;
	/// <summary>
	/// bounsShow is the only array, and its length may differ per record, down to zero; its
	/// spelling must be kept for name-matched data.
	/// </summary>
	public string[] bounsShow;

}
