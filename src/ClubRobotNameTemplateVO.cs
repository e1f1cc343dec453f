/*
 * Serializable record of an int ID and three strings, beforeName1, middleName and afterName, with
 * no logic.
 */
using System;
using UnityEngine;


[Serializable]
public class ClubRobotNameTemplateVO
{
	public int ID;
	public string beforeName1;
	public string middleName;
	public string afterName;
}
