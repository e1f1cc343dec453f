/*
 * Serializable record of five ints, including an lvmin and lvmax pair, and one des string, with no
 * logic.
 */
using System;
using UnityEngine;


[Serializable]
public class BlackMarketBoxTemplateVO
{
	public int ID;
	public int weight;
	public int dailyLimit;
	public int lvmin;
	public int lvmax;
	public string des;

}
