/*
 * Sends a CDK code as a UTF string under id 10500, and forwards the parsed 10501 reply to
 * CdkGCHandler unless MUtils.ShowGCMessageError flags its feedback.
 */
using System;
using UnityEngine;

public class CdkCGMessage : CGMessage
{
	//领取CDK奖励 CG(10500)
	public static void CG_Draw_Cdk(string cdk, bool needWait = true)
	{
		msgWriter = ObtainWriter (10500);
		msgWriter.writeUTF(cdk);
		msgWriter.writeShort (0);
		msgWriter.SendPackage (needWait);
	}
}

public class CdkGCMessage : GCMessage
{	
	protected override void CollectObservers ()
	{
		Register(10501, GC_Draw_Cdk);
	}

	//领取CDK奖励 GC(10501)
	public void GC_Draw_Cdk(MsgReader reader)
	{
		GC_Draw_Cdk_Msg msg = new GC_Draw_Cdk_Msg ();
		msg.Read (reader);
		
		if (MUtils.ShowGCMessageError (msg.feedback))
			return;
		
		CdkGCHandler.GC_Draw_Cdk (msg);
	}
}
