/*
 * Serializable record of fifteen int fields: four leading club fields, three job counts, four
 * scoreID fields, three clubFee fields and a mailID.
 */
using System;
using UnityEngine;


[Serializable]
public class ClubTemplateVO
{
	public int clubLevel;
	public int clubExp;
	public int clubNum;
	public int applyNum;
	public int job2Num;
	public int job3Num;
	public int job4Num;
	public int scoreID1;
	public int scoreID2;
	public int scoreID3;
	public int scoreID4;
	public int clubFee1;
	public int clubFee2;
	public int clubFee3;
	public int mailID;

}
