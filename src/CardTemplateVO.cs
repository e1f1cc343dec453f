/*
 * Serializable record of seven int fields; the itme spelling in three names must be kept so
 * name-matched data fills them.
 */
using System;
using UnityEngine;


[Serializable]
public class CardTemplateVO
{
	public int ID;
	public int itmeType;
	public int itmeID;
	public int itmeNum;
	public int weight;
	public int dailyLimit;
	public int belongbox;

}
