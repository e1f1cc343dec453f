/*
 * Serializable record of two ints and two strings; textTypeID and textID are strings rather than
 * ints.
 */
using System;
using UnityEngine;


[Serializable]
public class BubbleTemplateVO
{
	public int ID;
	public int BubbleGroupID;
	public string textTypeID;
	public string textID;

}
