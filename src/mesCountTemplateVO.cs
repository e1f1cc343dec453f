/*
 * Serializable row mapping a VIP level to a count.
 */
using System;

[Serializable]
public class mesCountTemplateVO
{
	public int ID;
	public int vipLevel;
	public int count;
}
