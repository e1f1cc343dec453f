/*
 * Serializable record of three int fields, id, cost and attribute, with no behaviour.
 */
using System;
using UnityEngine;


[Serializable]
public class ClubInspirePVPTemplateVO
{
	public int id;
	public int cost;
	public int attribute;
}
