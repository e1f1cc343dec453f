/*
 * Fills the reward panel from MoneyTreeDataCenter: the gold caught in the pot, the multiplier and
 * the final total.
 */
using UnityEngine;

/// <summary>
/// 金矿树获得奖励脚本
/// </summary>
public class UIMoneyTreeGetAward : MonoBehaviour 
{
	public UILabel lblPotGetAward;
	public UILabel lblIsDouble;
	public UILabel lblTotalGetAward;
	
	public void SetAwardInfo()
	{
		int getAward = MoneyTreeDataCenter.curReceiveGold;
		int failAward = MoneyTreeDataCenter.GetMoneyTreeVO().freeTimes;
		int doubleTimes = MoneyTreeDataCenter.GetMoneyTreeVO().paytimes;
		
		lblPotGetAward.text = getAward.ToString();
		// The multiplier uses freeTimes when isDouble is 0 and paytimes otherwise, formatted by
		// StaticDataCenter.GetPercent after a "* " prefix.
		lblIsDouble.text = string.Format("* {0}", MoneyTreeDataCenter.isDouble == 0 ? StaticDataCenter.GetPercent(failAward) : StaticDataCenter.GetPercent(doubleTimes));
		lblTotalGetAward.text = MoneyTreeDataCenter.GetPlayOverGoldNum().ToString();
	}
}
