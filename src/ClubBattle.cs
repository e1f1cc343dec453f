/*
 * Serializable record of seventeen fields: castleID, the strings name and nameID, five PVE and PVP
 * ints, then three award groups, with no logic.
 */
using System;
using UnityEngine;


[Serializable]
public class ClubBattle
{
	public int castleID;
	public string name;
	public string nameID;
	public int PVELevelID;
	public int PVELevelCount;
	public int PVPBossID;
	public int PVPLevelCount;
	public int PVPBossRatio;
	/// <summary>
	/// Each award group lists ID, then Type, then Num. Copying by position from a type-first layout
	/// would swap the ID and the type.
	/// </summary>
	public int awardPowerNo1ID;
	public int awardPowerNo1Type;
	public int awardPowerNo1Num;
	public int awardWinID;
	public int awardWinType;
	public int awardWinNum;
	public int awardPassID;
	public int awardPassType;
	public int awardPassNum;

}
