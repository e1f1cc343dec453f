/*
 * Serializable record of seven int fields: ID, bettingType, one item type, ID and count, then
 * bonusTimes and handout.
 */
using System;
using UnityEngine;


[Serializable]
public class CompetitionbettingTemplateVO
{
	public int ID;
	public int bettingType;
	public int itemType;
	public int itemID;
	public int itemNum;
	public int bonusTimes;
	public int handout;

}
