/*
 * Serializable record of two ints and four strings; gotoId and goTo1Argument are strings rather
 * than ints.
 */
using System;
using UnityEngine;


[Serializable]
public class EmptyGoToTemplateVO
{
	public int ID;
	public int imageID;
	public string textID;
	public string textContent;
	public string gotoId;
	public string goTo1Argument;

}
