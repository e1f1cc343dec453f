/*
 * Serializable record of fifteen public int fields with no logic. Among them are a weight, an
 * lvmin and lvmax pair, and an int field named box.
 */
using System;
using UnityEngine;


[Serializable]
public class BlackMarketTemplateVO
{
	public int ID;
	public int itemType;
	public int itemID;
	public int itemNum;
	public int coinType;
	public int price;
	public int weight;
	public int isRecommend;
	public int lvmin;
	public int lvmax;
	public int box;
	public int refreshTimes;
	public int mustAppear;
	public int discount;
	public int ranking;

}
