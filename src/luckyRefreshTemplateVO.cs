/*
 * Serializable row mapping a refresh count to its cost.
 */
using System;

[Serializable]
public class luckyRefreshTemplateVO
{
	public int refreshNum;
	public int cost;
}
