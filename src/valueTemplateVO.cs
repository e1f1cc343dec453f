/*
 * Serializable row giving an attribute type a value and a percentage int.
 */
using System;

[Serializable]
public class valueTemplateVO
{
	public int valueID;
	public int attributeType;
	public int value;
	public int percentage;
}
