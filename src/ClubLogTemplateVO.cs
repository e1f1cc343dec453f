/*
 * Serializable record of an int logID, an int condition and three strings: content, contentID and
 * marker.
 */
using System;
using UnityEngine;


[Serializable]
public class ClubLogTemplateVO
{
	public int logID;
	public int condition;
	public string content;
	public string contentID;
	public string marker;

}
