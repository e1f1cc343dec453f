/*
 * Serializable record of thirteen ints: ID, then four groups of a grade, theLevel and money. The
 * grade fields carry no number, so only theLevel and money show each group's suffix.
 */
using System;
using UnityEngine;


[Serializable]
public class EquipMoneyTemplateVO
{
	public int ID;
	public int weaponsGrade;
	public int theLevel1;
	public int money1;
	public int hatGrade;
	public int theLevel2;
	public int money2;
	public int armorGrade;
	public int theLevel3;
	public int money3;
	public int shoesGrade;
	public int theLevel4;
	public int money4;
}
