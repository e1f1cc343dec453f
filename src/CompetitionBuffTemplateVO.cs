/*
 * Serializable record of five int fields, ID, libraryId, buffId, weight and buffImageID, with no
 * behaviour.
 */
using System;
using UnityEngine;


[Serializable]
public class CompetitionBuffTemplateVO
{
	public int ID;
	public int libraryId;
	public int buffId;
	public int weight;
	public int buffImageID;
}
