/*
 * Serializable record of four int fields followed by four strings: a name and a description, each
 * with a matching ID string.
 */
using System;
using UnityEngine;


[Serializable]
public class ChallengeEventTemplateVO
{
	public int EventID;
	public int EventWeight;
	public int EventType;
	public int EventParameter;
	public string EventName;
	public string EventNameID;
	public string EventDes;
	public string EventDesID;

}
