/*
 * Serializable record of two ints, ID and Opentime2, and one string, starGift1, with no logic.
 */
using System;
using UnityEngine;


[Serializable]
public class ChallengeTreasureTemplateVO
{
	public int ID;
	public int Opentime2;
	public string starGift1;

}
