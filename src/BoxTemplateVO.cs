/*
 * Serializable record of six int fields: an ID and a separate boxID, plus itemType, itemId, item
 * and odds.
 */
using System;
using UnityEngine;


[Serializable]
public class BoxTemplateVO
{
	public int ID;
	public int boxID;
	public int itemType;
	public int itemId;
	public int item;
	public int odds;

}
