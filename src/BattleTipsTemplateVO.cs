/*
 * Serializable record of two ints and a string; tipsID is a string even though it is named as an
 * ID.
 */
using System;
using UnityEngine;


[Serializable]
public class BattleTipsTemplateVO
{
	public int ID;
	public int pictureID;
	public string tipsID;

}
