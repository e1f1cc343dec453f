/*
 * Forwards recharge-related server replies to the classes that own them. First-recharge,
 * double-recharge, best-sell and belle data go to ChargeDataCenter, gold-list ranking data goes to
 * GoldListRankingDataCenter, and order states go to RechargeManager. A direct charge reply pops a
 * fixed tip and reports success to RechargeManager without reading the message.
 */
using UnityEngine;

public class ChargeGCHandler
{
	public static void GC_Charge_Info(GC_Charge_Info_Msg msg)
	{
	}

	public static void GC_Charge_First(GC_Charge_First_Msg msg)
	{
		ChargeDataCenter.ReceiveFirstRechargeInfo(msg);
	}

	public static void GC_Charge_First_Double(GC_Charge_First_Double_Msg msg)
	{
		ChargeDataCenter.ReceiveFirstRechargeDoubleInfo(msg);
	}

	public static void GC_Update_Charge_First_Double(GC_Update_Charge_First_Double_Msg msg)
	{
		ChargeDataCenter.UpdateFirstRechargeDoubleInfo(msg);
	}

	public static void GC_Check_Charge_Status(GC_Check_Charge_Status_Msg msg)
	{
		// Only the list of order states is passed to RechargeManager, not the whole message.
		RechargeManager.GetInstance().UpdateOrderStatus(msg.chargeNoStateInfoList);
	}

	public static void GC_Charge_Direct(GC_Charge_Direct_Msg msg)
	{
		string text = "充值成功";
		UIPopTipsManager.PopText(text, true, "ffffff");
		// The success call always receives the literal "success" string, whatever the message
		// holds.
		RechargeManager.GetInstance().OnBuySuccess("success");
	}

	public static void GC_Get_SeckillCharge(GC_Get_SeckillCharge_Msg msg)
	{
		ChargeDataCenter.ReceiveBestSellInfo(msg);
	}

	public static void GC_Get_SeckillReward(GC_Get_SeckillReward_Msg msg)
	{
		ChargeDataCenter.ReceiveBestSellRewardResult(msg);
	}

	public static void GC_Show_Belles(GC_Show_Belles_Msg msg)
	{
		ChargeDataCenter.GetChaosBelleInfo(msg);
	}

	public static void GC_Get_Belles_Award(GC_Get_Belles_Award_Msg msg)
	{
		ChargeDataCenter.GetChaosBelleReceive(msg);
	}

	public static void GC_Show_Caton_Data(GC_Show_Caton_Data_Msg msg)
	{
		// The ranking data, its award and its open-state message each go to a separate
		// GoldListRankingDataCenter receiver.
		GoldListRankingDataCenter.ReciveDataGoldListRanking(msg);
	}

	public static void GC_Show_Caton_Award(GC_Show_Caton_Award_Msg msg)
	{
		GoldListRankingDataCenter.ReciveDataGoldListAward(msg);
	}

	public static void GC_Show_Caton_Open_Data(GC_Show_Caton_Open_Data_Msg msg)
	{
		GoldListRankingDataCenter.ReceiveDataGoldListActivity(msg);
	}
}
