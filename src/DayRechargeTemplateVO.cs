/*
 * Serializable record of four ints (an ID plus one item type, ID and count) and two display
 * strings.
 */
using System;
using UnityEngine;


[Serializable]
public class DayRechargeTemplateVO
{
	public int ID;
	public int itemType;
	public int itemId;
	public int itemNum;
	public string dayRechargeDisplay;
	public string dayRechargeDisplay1;

}
