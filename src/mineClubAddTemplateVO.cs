/*
 * Serializable row pairing a num value with an add value.
 */
using System;

[Serializable]
public class mineClubAddTemplateVO
{
	public int ID;
	public int num;
	public int add;
}
