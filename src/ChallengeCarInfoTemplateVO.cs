/*
 * Serializable record of one int CardID and four strings; NameId and DescId are strings, not ints.
 */
using System;
using UnityEngine;


[Serializable]
public class ChallengeCarInfoTemplateVO
{
	public int CardID;
	public string Name;
	public string NameId;
	public string Des;
	public string DescId;
}
