/*
 * Holds one serializable record and has no logic: an int battleID, then six groups of four fields
 * (type, ID, description string, count), item1 to item3 followed by itemAdd1 to itemAdd3. The
 * class is [Serializable] and has only public fields, so Unity's name-matching serializer can fill
 * every field.
 */
using System;
using UnityEngine;


[Serializable]
public class BattleHardTemplateVO
{
	public int battleID;
	public int item1Type;
	public int item1ID;
	public string item1Desc;
	public int item1Count;
	public int item2Type;
	public int item2ID;
	public string item2Desc;
	public int item2Count;
	public int item3Type;
	public int item3ID;
	public string item3Desc;
	public int item3Count;
	/// <summary>
	/// itemAdd1 to itemAdd3 repeat the item1 to item3 layout field for field.
	/// </summary>
	public int itemAdd1Type;
	public int itemAdd1ID;
	public string itemAdd1Desc;
	public int itemAdd1Count;
	public int itemAdd2Type;
	public int itemAdd2ID;
	public string itemAdd2Desc;
	public int itemAdd2Count;
	public int itemAdd3Type;
	public int itemAdd3ID;
	public string itemAdd3Desc;
	public int itemAdd3Count;

}
