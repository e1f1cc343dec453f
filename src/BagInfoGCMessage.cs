/*
 * Sends bag requests and decodes bag replies. BagInfoCGMessage writes each request into the shared
 * msgWriter and ends it with a zero optional-data length. BagInfoGCMessage registers five reply
 * ids, parses each one, drops it when MUtils.ShowGCMessageError flags the feedback, and otherwise
 * forwards it to BagInfoGCHandler. The show request 10200 carries a single bagType, while its
 * replies are split into equip lists (10201, 10205) and item lists (10202, 10206).
 */
using System.Collections.Generic;
using UnityEngine;

public class BagInfoCGMessage : CGMessage
{
	//显示背包列表CG (10200) 
	public static void CG_Show_BagInfo_List(int bagType, bool needWait = true)
	{
		msgWriter = ObtainWriter (10200);
		msgWriter.writeInt (bagType);
		msgWriter.writeShort (0);
		msgWriter.SendPackage (needWait);
	}
	
	//一键整理背包 (10203)
	public static void CG_Sort_BagInfo(int bagType, bool needWait = true)
	{
		msgWriter = ObtainWriter (10203);
		msgWriter.writeInt (bagType);
		msgWriter.writeShort (0);
		msgWriter.SendPackage (needWait);
	}
	
	//批量出售  (10204)
	public static void CG_BatchSell_BagInfo(List<SellBagInfo> sellBagList, bool needWait = true)
	{
		msgWriter = ObtainWriter (10204);
		// Each SellBagInfo serialises itself through its own Write after the int count, so that
		// class defines the layout of one entry. Two entries, for example, send count 2 followed
		// by both entries in list order.
		int length = sellBagList.Count;
		msgWriter.writeInt(length);
		for(int i = 0; i < length; i++)
		{
			sellBagList[i].Write(msgWriter);
		}
		msgWriter.writeShort (0);
		msgWriter.SendPackage (needWait);
	}
	
	//使用背包中的某道具 (10207)
	public static void CG_UseItem_BagInfo(long itemKey, int count, bool needWait = true)
	{
		msgWriter = ObtainWriter (10207);
		// The item key goes out as a long, followed by the use count as an int.
		msgWriter.writeLong(itemKey);
		msgWriter.writeInt(count);
		msgWriter.writeShort (0);
		msgWriter.SendPackage (needWait);
	}
	
	//碎片合成道具 (10208)
	public static void CG_Compose_BagInfo(long itemFragmentKey, bool needWait = true)
	{
		msgWriter = ObtainWriter (10208);
		msgWriter.writeLong(itemFragmentKey);
		msgWriter.writeShort (0);
		msgWriter.SendPackage (needWait);
	}
}

public class BagInfoGCMessage : GCMessage
{	
	protected override void CollectObservers ()
	{
		// The sort, batch-sell and use-item requests have no reply id registered in this class.
		// 10209 pairs with the compose request 10208.
		Register(10201, GC_Show_EquipBagInfo_List);
		Register(10202, GC_Show_ItemBagInfo_List);
		Register(10205, GC_UpDate_EquipBagInfo_List);
		Register(10206, GC_UpDate_ItemBagInfo_List);
		Register(10209, GC_Compose_BagInfo);
	}

	public void GC_Show_EquipBagInfo_List(MsgReader reader)
	{
		GC_Show_EquipBagInfo_List_Msg msg = new GC_Show_EquipBagInfo_List_Msg ();
		msg.Read (reader);
		
		if (MUtils.ShowGCMessageError (msg.feedback))
			return;
				
		BagInfoGCHandler.GC_Show_EquipBagInfo_List (msg);
	}

	public void GC_Show_ItemBagInfo_List(MsgReader reader)
	{
		GC_Show_ItemBagInfo_List_Msg msg = new GC_Show_ItemBagInfo_List_Msg ();
		msg.Read (reader);
		
		if (MUtils.ShowGCMessageError (msg.feedback))
			return;

		BagInfoGCHandler.GC_Show_ItemBagInfo_List (msg);
	}
	
	public void GC_UpDate_EquipBagInfo_List(MsgReader reader)
	{
		GC_UpDate_EquipBagInfo_List_Msg msg = new GC_UpDate_EquipBagInfo_List_Msg ();
		msg.Read (reader);
		
		if (MUtils.ShowGCMessageError (msg.feedback))
			return;
		
		BagInfoGCHandler.GC_UpDate_EquipBagInfo_List (msg);
	}
	
	public void GC_UpDate_ItemBagInfo_List(MsgReader reader)
	{
		GC_UpDate_ItemBagInfo_List_Msg msg = new GC_UpDate_ItemBagInfo_List_Msg ();
		msg.Read (reader);
		
		if (MUtils.ShowGCMessageError (msg.feedback))
			return;
		BagInfoGCHandler.GC_UpDate_ItemBagInfo_List (msg);
	}
	
	public void GC_Compose_BagInfo(MsgReader reader)
	{
		GC_Compose_BagInfo_Msg msg = new GC_Compose_BagInfo_Msg ();
		msg.Read (reader);
		
		if (MUtils.ShowGCMessageError (msg.feedback))
			return;
		BagInfoGCHandler.GC_Compose_BagInfo (msg);
	}
}
