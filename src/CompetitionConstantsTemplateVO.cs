/*
 * Serializable record of seventeen int fields under ID, with no logic. The start, end and count
 * fields are plain ints, so their unit and order are set only by the code that reads them.
 */
using System;
using UnityEngine;


[Serializable]
public class CompetitionConstantsTemplateVO
{
	public int ID;
	public int signupStart;
	public int signupEnd;
	public int auditionStart;
	public int auditionEnd;
	public int bettingStart;
	public int startOfTheFinal;
	public int endOfTheFinal;
	public int delay;
	public int roundTime;
	public int satisfyCount;
	public int minHeroCount;
	public int maxHeroCount;
	public int bettingCount;
	public int ordinaryBettingGold;
	public int seniorBettingGold;
	public int bettingTimes;

}
