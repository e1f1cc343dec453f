/*
 * Serializable record of seven ints: an ID, bonusType, two bonusValues fields, and one item type,
 * ID and count.
 */
using System;
using UnityEngine;


[Serializable]
public class BonusTemplateVO
{
	public int ID;
	public int bonusType;
	public int bonusValues1;
	public int bonusValues2;
	public int itemType;
	public int itemID;
	public int itemNum;

}
