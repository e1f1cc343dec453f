/*
 * Serializable record of four ints and one des string, including weight, dailyLimit and
 * levelLimit, with no logic.
 */
using System;
using UnityEngine;


[Serializable]
public class CardboxTemplateVO
{
	public int ID;
	public string des;
	public int weight;
	public int dailyLimit;
	public int levelLimit;

}
