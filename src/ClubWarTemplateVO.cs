/*
 * Serializable record of ten fields. openWeek1 to openWeek3 are strings, and the other seven,
 * including the three warBonus fields, are ints.
 */
using System;
using UnityEngine;


[Serializable]
public class ClubWarTemplateVO
{
	public int clubWarID;
	public string openWeek1;
	public string openWeek2;
	public string openWeek3;
	public int clubWarNum;
	public int clubHumanNum;
	public int clubClearWeek;
	public int warBonus1;
	public int warBonus2;
	public int warBonus3;

}
