/*
 * Serializable record of eighteen fields with no logic: five ints and a name ID string, then four
 * groups of propertyType, percentage and value ints.
 */
using System;
using UnityEngine;


[Serializable]
public class EquipMasterTemplateVO
{
	public int ID;
	public int equipMasterType;
	public int equipMasterLv;
	public string equipMasterNameId;
	public int isEquip;
	public int parameter;
	public int propertyType1;
	public int percentage1;
	public int value1;
	public int propertyType2;
	public int percentage2;
	public int value2;
	public int propertyType3;
	public int percentage3;
	public int value3;
	public int propertyType4;
	public int percentage4;
	public int value4;

}
