/*
 * Serializable record of two int IDs and two strings, with no logic.
 */
using System;
using UnityEngine;


[Serializable]
public class BattlePvPCheckTemplateVO
{
	public int ID;
	public int robotID;
	public string descPvPCheck;
	public string bossName;

}
