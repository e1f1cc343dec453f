/*
 * Serializable record of ten ints, an ID and three groups of itemType, itemId and item, plus the
 * int array Effect.
 */
using System;
using UnityEngine;


[Serializable]
public class Days7CheckinsTemplateVO
{
	public int ID;
	public int itemType1;
	public int itemId1;
	public int item1;
	public int itemType2;
	public int itemId2;
	public int item2;

	public int itemType3;
	public int itemId3;
	public int item3;
	/// <summary>
	/// Effect may hold any number of ints, including none.
	/// </summary>
	public int[] Effect;

}
