/*
 * Serializable record of four public int fields, led by ID, with no behaviour.
 */
using System;
using UnityEngine;


[Serializable]
public class BattleResetTemplateVO
{
	public int ID;
	public int battleType;
	public int frequency;
	public int useUp;

}
