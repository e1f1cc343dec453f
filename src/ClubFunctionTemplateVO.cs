/*
 * Serializable record of an int functionID, a string nameID, an int openLv and a string clickTips,
 * with no logic.
 */
using System;
using UnityEngine;


[Serializable]
public class ClubFunctionTemplateVO
{
	public int functionID;
	public string nameID;
	public int openLv;
	public string clickTips;
}
