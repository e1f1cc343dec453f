/*
 * Serializable record with no logic: four int header fields, then four numbered groups of five
 * ints. Each group holds a currency type, ID and count, a stochasticWeight and a MaxNum.
 */
using System;
using UnityEngine;


[Serializable]
public class CashFeeTemplateVO
{
	public int ID;
	public int startLevel;
	public int durationTime;
	public int awardGrade;
	public int currencyType1;
	public int currencyID1;
	public int currencyNum1;
	/// <summary>
	/// Weight and MaxNum belong to each group separately, so groups 1 to 4 each carry their own
	/// pair.
	/// </summary>
	public int stochasticWeight1;
	public int MaxNum1;
	public int currencyType2;
	public int currencyID2;
	public int currencyNum2;
	public int stochasticWeight2;
	public int MaxNum2;
	public int currencyType3;
	public int currencyID3;
	public int currencyNum3;
	public int stochasticWeight3;
	public int MaxNum3;
	public int currencyType4;
	public int currencyID4;
	public int currencyNum4;
	public int stochasticWeight4;
	public int MaxNum4;

}
