/*
 * Serializable record of only two int fields, num and cost, with no logic.
 */
using System;
using UnityEngine;


[Serializable]
public class ClubDodHeroChangeTemplateVO
{
	public int num;
	public int cost;
}
