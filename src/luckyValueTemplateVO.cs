/*
 * Serializable row with lucky value and crit fields, a luckyValuelow to luckyValueup range, and
 * describe text.
 */
using System;

[Serializable]
public class luckyValueTemplateVO
{
	public int ID;
	public int treasureType;
	public int luckyValue;
	public int critRate;
	public int criticalStrike;
	public int theChosen;
	public int isFirst;
	public int luckyValuelow;
	public int luckyValueup;
	public string describe;
}
