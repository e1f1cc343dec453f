/*
 * Serializable row of a code plus four reward slots, each slot a type, an id and a number sharing
 * one suffix.
 */
using System;

[Serializable]
public class dailychestTemplateVO
{
	public int id;
	public int code;
	public int type1;
	public int id1;
	public int num1;
	public int type2;
	public int id2;
	public int num2;
	public int type3;
	public int id3;
	public int num3;
	public int type4;
	public int id4;
	public int num4;
}
