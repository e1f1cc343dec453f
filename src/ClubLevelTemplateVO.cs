/*
 * Serializable record with no logic: an int levelID, a string levelName and an int openLevel. Then
 * come four award kinds of three groups each, with helpCost placed between the third and fourth
 * kind.
 */
using System;
using UnityEngine;


[Serializable]
public class ClubLevelTemplateVO
{
	public int levelID;
	public string levelName;
	public int openLevel;
	/// <summary>
	/// Each group here lists ID, then Type, then Num, and the trailing digit 1 to 3 numbers the
	/// group. In awardPowerNo1ID1 the No1 is part of the name, not a group number.
	/// </summary>
	public int awardPowerNo1ID1;
	public int awardPowerNo1Type1;
	public int awardPowerNo1Num1;
	public int awardPowerNo1ID2;
	public int awardPowerNo1Type2;
	public int awardPowerNo1Num2;
	public int awardPowerNo1ID3;
	public int awardPowerNo1Type3;
	public int awardPowerNo1Num3;
	public int awardWinID1;
	public int awardWinType1;
	public int awardWinNum1;
	public int awardWinID2;
	public int awardWinType2;
	public int awardWinNum2;
	public int awardWinID3;
	public int awardWinType3;
	public int awardWinNum3;
	public int awardPassID1;
	public int awardPassType1;
	public int awardPassNum1;
	public int awardPassID2;
	public int awardPassType2;
	public int awardPassNum2;
	public int awardPassID3;
	public int awardPassType3;
	public int awardPassNum3;
	/// <summary>
	/// helpCost is the only non-award field after openLevel, and it sits just before the
	/// firstPassAward groups.
	/// </summary>
	public int helpCost;
	public int firstPassAwardID1;
	public int firstPassAwardType1;
	public int firstPassAwardNum1;
	public int firstPassAwardID2;
	public int firstPassAwardType2;
	public int firstPassAwardNum2;
	public int firstPassAwardID3;
	public int firstPassAwardType3;
	public int firstPassAwardNum3;

}
