/*
 * Serializable record of five public int fields, starting with ID, with no behaviour.
 */
using System;
using UnityEngine;


[Serializable]
public class BattleTowerTemplateVO
{
	public int ID;
	public int levelID;
	public int towerID;
	public int openType;
	public int openArgument;

}
