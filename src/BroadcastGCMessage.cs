/*
 * Requests the system broadcast list and free-count data, and routes three broadcast reply ids to
 * BroadcastGCHandler once MUtils.ShowGCMessageError has accepted their feedback. Neither request
 * carries fields beyond the closing zero short.
 */
using System;
using UnityEngine;

public class BroadcastCGMessage : CGMessage
{
	//获取系统广播内容 CG(10402)
	public static void CG_Get_SystemBroadcastList(bool needWait = true)
	{
		msgWriter = ObtainWriter (10402);
		msgWriter.writeShort (0);
		msgWriter.SendPackage (needWait);
	}
	//获取免费次数 CG(10404)
	public static void CG_Get_FreeTime(bool needWait = true)
	{
		msgWriter = ObtainWriter (10404);
		msgWriter.writeShort (0);
		msgWriter.SendPackage (needWait);
	}
}

public class BroadcastGCMessage : GCMessage
{	
	protected override void CollectObservers ()
	{
		// 10403 answers the 10402 request. 10400 and 10401 have no request here, and the 10404
		// request has no reply registered in this class.
		Register(10400, GC_Get_BroadcastList);
		Register(10401, GC_Get_Broadcast);
		Register(10403, GC_Get_SystemBroadcastList);
	}

	//获取公会广播 GC(10400)
	public void GC_Get_BroadcastList(MsgReader reader)
	{
		GC_Get_BroadcastList_Msg msg = new GC_Get_BroadcastList_Msg ();
		msg.Read (reader);
		
		if (MUtils.ShowGCMessageError (msg.feedback))
			return;
		
		BroadcastGCHandler.GC_Get_BroadcastList (msg);
	}

	//获取系统单类型广播 GC(10401)
	public void GC_Get_Broadcast(MsgReader reader)
	{
		GC_Get_Broadcast_Msg msg = new GC_Get_Broadcast_Msg ();
		msg.Read (reader);
		
		if (MUtils.ShowGCMessageError (msg.feedback))
			return;
		
		BroadcastGCHandler.GC_Get_Broadcast (msg);
	}
	
	//获取系统全广播 GC(10403)
	public void GC_Get_SystemBroadcastList(MsgReader reader)
	{
		GC_Get_SystemBroadcastList_Msg msg = new GC_Get_SystemBroadcastList_Msg ();
		msg.Read (reader);
		
		if (MUtils.ShowGCMessageError (msg.feedback))
			return;
		
		BroadcastGCHandler.GC_Get_SystemBroadcastList (msg);
	}
}
