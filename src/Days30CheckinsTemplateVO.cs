/*
 * Serializable record of nineteen ints: ID, three groups of item type, ID and item, a
 * luxuryCheckins int, then three luxury groups in the same order.
 */
using System;
using UnityEngine;


[Serializable]
public class Days30CheckinsTemplateVO
{
	public int ID;
	public int itemType1;
	public int itemId1;
	/// <summary>
	/// The third field of each group is named item1, item2 or item3, with no Num suffix, and its
	/// luxury counterpart is luxuryItem1 to luxuryItem3.
	/// </summary>
	public int item1;
	public int itemType2;
	public int itemId2;
	public int item2;
	public int itemType3;
	public int itemId3;
	public int item3;
	public int luxuryCheckins;
	public int luxuryItemType1;
	public int luxuryItemId1;
	public int luxuryItem1;
	public int luxuryItemType2;
	public int luxuryItemId2;
	public int luxuryItem2;
	public int luxuryItemType3;
	public int luxuryItemId3;
	public int luxuryItem3;

}
