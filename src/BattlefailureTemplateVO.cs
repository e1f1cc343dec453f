/*
 * Serializable record of three ints and five strings with no logic; InterfaceID is held as a
 * string, not an int.
 */
using System;
using UnityEngine;


[Serializable]
public class BattlefailureTemplateVO
{
	public int ID;
	public int Type;
	public int pictureId;
	public string InterfaceID;
	public string titleDes;
	public string describe1;
	public string describe2;
	public string tipsLocation;

}
