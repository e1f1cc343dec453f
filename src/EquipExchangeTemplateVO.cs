/*
 * Serializable record of nine ints: exchangeId, sort and time, one item type, ID and count, then
 * one reward type, ID and count.
 */
using System;
using UnityEngine;


[Serializable]
public class EquipExchangeTemplateVO
{
	public int exchangeId;
	public int sort;
	public int time;
	public int itemType1;
	public int itemId1;
	public int itemNum1;
	public int rewardType;
	public int rewardId;
	public int rewardNum;

}
