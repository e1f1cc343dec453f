/*
 * Serializable record with ClubBattle's castle, name and PVE/PVP fields. It adds level,
 * PVEFightRatio and a PVPLevelDes string but has no award fields.
 */
using System;
using UnityEngine;


[Serializable]
public class ClubBattleTemplateVO
{
	public int castleID;
	public int level;
	public string name;
	public string nameID;
	public int PVELevelID;
	public int PVELevelCount;
	public int PVEFightRatio;
	public int PVPBossID;
	public int PVPLevelCount;
	public int PVPBossRatio;
	public string PVPLevelDes;

}
