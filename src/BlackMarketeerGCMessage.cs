/*
 * Sends the black-market show, refresh and buy requests, and routes four black-market reply ids to
 * BlackMarketeerGCHandler once MUtils.ShowGCMessageError has cleared their feedback. The show and
 * refresh requests carry no fields, only the closing zero short.
 */
using UnityEngine;

public class BlackMarketeerCGMessage : CGMessage
{
	//黑市商人界面 CG(12106)
	public static void CG_Show_BlackMarketeer(bool needWait = true)
	{
		msgWriter = ObtainWriter (12106);
		msgWriter.writeShort (0);
		msgWriter.SendPackage (needWait);
	}
	
	//刷新黑市商人 CG(12107)
	public static void CG_Refresh_BlackMarketeer(bool needWait = true)
	{
		msgWriter = ObtainWriter (12107);
		msgWriter.writeShort (0);
		msgWriter.SendPackage (needWait);
	}
	
	//黑市商人购买 CG(12110)
	public static void CG_Buy_BlackMarketeer(int shopId, bool needWait = true)
	{
		msgWriter = ObtainWriter (12110);
		// shopId is the only payload field and is written as an int before the zero short.
		msgWriter.writeInt (shopId);
		msgWriter.writeShort (0);
		msgWriter.SendPackage (needWait);
	}
}

public class BlackMarketeerGCMessage : GCMessage
{	
	protected override void CollectObservers ()
	{
		// Only 12111 sits at a request id plus one, answering the buy request 12110. The other
		// three ids are registered without a matching sender in this file.
		Register(12108, GC_Show_BlackMarketeer);
		Register(12109, GC_BlackMarketeer_List);
		Register(12111, GC_Buy_BlackMarketeer);
		Register(12112, GC_War_BlackMarketeer);
	}

	//黑市商人界面 (12108)
	public void GC_Show_BlackMarketeer(MsgReader reader)
	{
		GC_Show_BlackMarketeer_Msg msg = new GC_Show_BlackMarketeer_Msg ();
		msg.Read (reader);
		
		if (MUtils.ShowGCMessageError (msg.feedback))
			return;
		
		BlackMarketeerGCHandler.GC_Show_BlackMarketeer (msg);
	}

	//商人置空 (12109)
	public void GC_BlackMarketeer_List(MsgReader reader)
	{
		GC_BlackMarketeer_List_Msg msg = new GC_BlackMarketeer_List_Msg ();
		msg.Read (reader);
		
		if (MUtils.ShowGCMessageError (msg.feedback))
			return;
		
		BlackMarketeerGCHandler.GC_BlackMarketeer_List (msg);
	}

	//购买 (12111)
	public void GC_Buy_BlackMarketeer(MsgReader reader)
	{
		GC_Buy_BlackMarketeer_Msg msg = new GC_Buy_BlackMarketeer_Msg ();
		msg.Read (reader);
		
		if (MUtils.ShowGCMessageError (msg.feedback))
			return;
		
		BlackMarketeerGCHandler.GC_Buy_BlackMarketeer (msg);
	}

	//商品列表 (12112)
	public void GC_War_BlackMarketeer(MsgReader reader)
	{
		GC_War_BlackMarketeer_Msg msg = new GC_War_BlackMarketeer_Msg ();
		msg.Read (reader);
		
		if (MUtils.ShowGCMessageError (msg.feedback))
			return;
		
		BlackMarketeerGCHandler.GC_War_BlackMarketeer (msg);
	}
}
