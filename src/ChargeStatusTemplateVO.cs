/*
 * Serializable record with only an int ID and a string desc, and no behaviour.
 */
using System;
using UnityEngine;


[Serializable]
public class ChargeStatusTemplateVO
{
	public int ID;
	public string desc;

}
