/*
 * Builds the client's charge requests. Each sender takes the shared msgWriter for its id, writes
 * any fields, adds the closing zero short and sends. Most requests carry either no field or a
 * single int; CG_Check_Charge_Status is the only one that sends a list.
 */
using System.Collections.Generic;
using UnityEngine;

public class ChargeCGMessage : CGMessage
{
	//充值信息CG(10600)
	public static void CG_Charge_Info(bool needWait = true)
	{
		msgWriter = ObtainWriter (10600);
		msgWriter.writeShort (0);
		msgWriter.SendPackage (needWait);
	}
	
	//领取首充奖励CG(10602)
	public static void CG_Charge_First_Draw(bool needWait = true)
	{
		msgWriter = ObtainWriter (10602);
		msgWriter.writeShort (0);
		msgWriter.SendPackage (needWait);
	}
	
	//查看充值状态CG(10606)
	public static void CG_Check_Charge_Status(List<ChargeNoInfo> chargeNoInfoList, bool needWait = true)
	{
		msgWriter = ObtainWriter (10606);
		// The list goes out as an int count, then each ChargeNoInfo's own Write output in list
		// order. An empty list sends only count 0.
		int length = chargeNoInfoList.Count;
		msgWriter.writeInt(length);
		for(int i = 0; i < length; i++)
		{
			chargeNoInfoList[i].Write(msgWriter);
		}
		msgWriter.writeShort (0);
		msgWriter.SendPackage (needWait);
	}
	
	//点击充值CG(10608)
	public static void CG_Charge_Direct(int chargeId, bool needWait = true)
	{
		msgWriter = ObtainWriter (10608);
		msgWriter.writeInt (chargeId);
		msgWriter.writeShort (0);
		msgWriter.SendPackage (needWait);
	}
	
	//开启首充 CG(10610)
	public static void CG_Open_First_Charge(bool needWait = true)
	{
		msgWriter = ObtainWriter (10610);
		msgWriter.writeShort (0);
		msgWriter.SendPackage (needWait);
	}
	
	//开启月卡 CG(10611)
	public static void CG_Open_Charge(bool needWait = true)
	{
		msgWriter = ObtainWriter (10611);
		msgWriter.writeShort (0);
		msgWriter.SendPackage (needWait);
	}
	
	//领取秒杀衣橱奖励 CG(10613)
	public static void CG_Get_SeckillReward(bool needWait = true)
	{
		msgWriter = ObtainWriter (10613);
		msgWriter.writeShort (0);
		msgWriter.SendPackage (needWait);
	}

	//单笔充值 CG(10615)
	public static void CG_Show_Belles(bool needWait = true)
	{
		msgWriter = ObtainWriter (10615);
		msgWriter.writeShort (0);
		msgWriter.SendPackage (needWait);
	}

	//领取单笔充值 CG(10617)
	public static void CG_Get_Belles_Award(int id, bool needWait = true)
	{
		msgWriter = ObtainWriter (10617);
		// The reward id is the only field and is written as an int.
		msgWriter.writeInt (id);
		msgWriter.writeShort (0);
		msgWriter.SendPackage (needWait);
	}

	//查看累计充值数据 CG(10619)
	public static void CG_Show_Caton_Data(int type, bool needWait = true)
	{
		msgWriter = ObtainWriter (10619);
		// The same int type field is written for both 10619 and 10621, so those two requests
		// differ only by message id.
		msgWriter.writeInt (type);
		msgWriter.writeShort (0);
		msgWriter.SendPackage (needWait);
	}

	//领取累计充值数据 CG(10621)
	public static void CG_Show_Caton_Award(int type, bool needWait = true)
	{
		msgWriter = ObtainWriter (10621);
		msgWriter.writeInt (type);
		msgWriter.writeShort (0);
		msgWriter.SendPackage (needWait);
	}

	//开启累计充值 CG(10623)
	public static void CG_Show_Caton_Open_Data(bool needWait = true)
	{
		msgWriter = ObtainWriter (10623);
		msgWriter.writeShort (0);
		msgWriter.SendPackage (needWait);
	}
}
