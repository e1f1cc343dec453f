/*
 * Serializable record with no logic: an int feeID and a string feeName, then five trigger and
 * grant ints. After those come three numbered groups of six ints (currency type, ID and count,
 * feeNum, maxRatio and minRatio) and two trigger limit ints at the end.
 */
using System;
using UnityEngine;


[Serializable]
public class ChargeFeeTemplateVO
{
	public int feeID;
	public string feeName;
	public int triggerCondition;
	public int triggerParameter;
	public int redBagsType;
	public int grantType;
	public int grantTime;
	public int currencyType1;
	public int currencyID1;
	public int currencyNum1;
	public int feeNum1;
	public int maxRatio1;
	public int minRatio1;
	public int currencyType2;
	public int currencyID2;
	public int currencyNum2;
	public int feeNum2;
	public int maxRatio2;
	public int minRatio2;
	public int currencyType3;
	public int currencyID3;
	public int currencyNum3;
	public int feeNum3;
	public int maxRatio3;
	public int minRatio3;
	public int triggerLimitType;
	public int triggerLimit;

}
