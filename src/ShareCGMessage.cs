/// <summary>
/// 客户端消息类
/// </summary>
public class ShareCGMessage : CGMessage
{
	/// <summary>
	/// 领取邀请奖励
	/// </summary>
	public static void CG_Get_InvitationReward(int invitationid, bool needWait = true)
	{
		// Request 13804 carries one int id; ShareGCMessage routes 13805 to
		// GC_Get_InvitationReward.
		CGMessage.msgWriter = CGMessage.ObtainWriter(13804);
		
		CGMessage.msgWriter.writeInt(invitationid); 
		CGMessage.msgWriter.writeShort(0); 
		CGMessage.msgWriter.SendPackage(needWait);
	}
	
	/// <summary>
	/// 领取活动奖励
	/// </summary>
	public static void CG_Get_ActionReward(bool needWait = true)
	{
		// Sends only the zero short; the reply arrives on 13807.
		CGMessage.msgWriter = CGMessage.ObtainWriter(13806);
		
		CGMessage.msgWriter.writeShort(0); 
		CGMessage.msgWriter.SendPackage(needWait);
	}
	
	/// <summary>
	/// 输入邀请码
	/// </summary>
	public static void CG_Invitation(string invitationnum, bool needWait = true)
	{
		CGMessage.msgWriter = CGMessage.ObtainWriter(13808);
		
		// The entered code is written with writeUTF before the trailer; its reply arrives on
		// 13809.
		CGMessage.msgWriter.writeUTF(invitationnum); 
		CGMessage.msgWriter.writeShort(0); 
		CGMessage.msgWriter.SendPackage(needWait);
	}
	
	/// <summary>
	/// 领取邀请码奖励
	/// </summary>
	public static void CG_Get_ActionCount(bool needWait = true)
	{
		// Code 13817 with no body fields; 13818 is routed to GC_Get_ActionCount.
		CGMessage.msgWriter = CGMessage.ObtainWriter(13817);
		
		CGMessage.msgWriter.writeShort(0); 
		CGMessage.msgWriter.SendPackage(needWait);
	}
	
	/// <summary>
	/// 请求邀请码
	/// </summary>
	public static void CG_Get_Invitation(bool needWait = true)
	{
		// Code 13819; the returned code arrives on 13820 at GC_Get_Invitation.
		CGMessage.msgWriter = CGMessage.ObtainWriter(13819);
		
		CGMessage.msgWriter.writeShort(0); 
		CGMessage.msgWriter.SendPackage(needWait);
	}
	
	/// <summary>
	/// 分享
	/// </summary>
	public static void CG_Share(int shareid, bool needWait = true)
	{
		// CG_Share (13813) and CG_Give_ShareReward (13815) write the same single int shareid and
		// differ only in request code, so the receiver tells them apart by code alone; their
		// replies come on 13814 and 13816.
		CGMessage.msgWriter = CGMessage.ObtainWriter(13813);
		
		CGMessage.msgWriter.writeInt(shareid); 
		CGMessage.msgWriter.writeShort(0); 
		CGMessage.msgWriter.SendPackage(needWait);
	}
	
	/// <summary>
	/// 领取社交奖励
	/// </summary>
	public static void CG_Give_ShareReward(int shareid, bool needWait = true)
	{
		CGMessage.msgWriter = CGMessage.ObtainWriter(13815);
		
		CGMessage.msgWriter.writeInt(shareid); 
		CGMessage.msgWriter.writeShort(0); 
		CGMessage.msgWriter.SendPackage(needWait);
	}
}
