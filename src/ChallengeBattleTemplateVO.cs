/*
 * Serializable record of challenge settings with no logic: 37 public fields, 25 ints and 12
 * strings. Several ID-named fields, such as SpoilsID, MonsterID and BOSSID, are strings rather
 * than ints.
 */
using System;
using UnityEngine;


[Serializable]
public class ChallengeBattleTemplateVO
{
	public int ID;
	public int NextID;
	public int MonsterNum;
	public int MonsterLose;
	/// <summary>
	/// MonsterWinChang lacks the final e of its sibling Change fields; name-matched serialized data
	/// must use this exact spelling.
	/// </summary>
	public string MonsterWinChang;
	public int BossNum;
	public string BossFlipChange;
	public string BossWinChange;
	public int NextEvent;
	public string NextFlipChange;
	public int ItemNum;
	public string ItemFlipChange;
	public int unhappyNum;
	public string unhappyFlipChange;
	public int happyNum;
	public int happyAdd;
	public int nullNum;
	public int nullLose;
	public int jokerNum;
	public int jokerLose;
	public string SpoilsID;
	public int KeyShardDrop;
	public string MonsterID;
	public int atkRatio;
	public int hpRatio;
	public string MonsDropShow;
	public string MonsterDrop;
	public string BOSSID;
	public int atkRatioB;
	public int hpRatioB;
	public string BOSSDrop;
	public int armorRatio;
	public int magicResRatio;
	public int armorRatioB;
	public int magicResRatioB;
	public int MonsterPower;
	public int BOSSPower;

}
