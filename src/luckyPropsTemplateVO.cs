/*
 * Serializable row of one item entry with weight, lucky value, an isFirst int and a crit value.
 */
using System;

[Serializable]
public class luckyPropsTemplateVO
{
	public int ID;
	public int itemType;
	public int itemID;
	public int itemNum;
	public int weight;
	public int luckyValue;
	public int isFirst;
	public int critValue;
}
