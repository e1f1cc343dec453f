/*
 * Serializable record of eight public int fields, led by ID, with no methods or validation.
 */
using System;
using UnityEngine;


[Serializable]
public class BlackMarketSettingTemplateVO
{
	public int ID;
	public int freeNum;
	public int freeCD;
	public int refreshNum;
	public int itemType;
	public int itemID;
	public int itemNum;
	public int goldConsumption;

}
