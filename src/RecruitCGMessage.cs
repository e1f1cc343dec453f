/// <summary>
/// 客户端消息类
/// </summary>
public class RecruitCGMessage : CGMessage
{
	/// <summary>
	/// 查看武将招募
	/// </summary>
	public static void CG_Show_Recruit(bool needWait = true)
	{
		// Each send method reassigns the static msgWriter shared by all CGMessage senders, so the
		// writer obtained here for request code 12800 is the one the next two lines fill and send;
		// RecruitGCMessage routes the reply code 12801 to GC_Show_Recruit.
		CGMessage.msgWriter = CGMessage.ObtainWriter(12800);
		
		// Every request here ends with a zero short after its fields, even when it has no other
		// fields.
		CGMessage.msgWriter.writeShort(0); 
		CGMessage.msgWriter.SendPackage(needWait);
	}
	
	/// <summary>
	/// 招募武将
	/// </summary>
	public static void CG_Hero_Recruit(int recruitId, int recruitType, int isFree, int isDiamond, bool needWait = true)
	{
		CGMessage.msgWriter = CGMessage.ObtainWriter(12803);
		
		// The four ints go out in parameter order, and the receiving side reads them in that
		// order, so reordering these writes changes which value lands in which field.
		CGMessage.msgWriter.writeInt(recruitId);  
		CGMessage.msgWriter.writeInt(recruitType); 
		CGMessage.msgWriter.writeInt(isFree); 
		CGMessage.msgWriter.writeInt(isDiamond); 
		CGMessage.msgWriter.writeShort(0); 
		CGMessage.msgWriter.SendPackage(needWait);
	}
	
	/// <summary>
	/// 请求更换武将
	/// </summary>
	public static void CG_Open_Substitution(bool needWait = true)
	{
		CGMessage.msgWriter = CGMessage.ObtainWriter(12809);
		CGMessage.msgWriter.writeShort(0); 
		CGMessage.msgWriter.SendPackage(needWait);
	}
	
	/// <summary>
	/// 显示更换武将备选
	/// </summary>
	public static void CG_Hero_Substitution_Info(long heroKey, int substitutionType, bool needWait = true)
	{
		CGMessage.msgWriter = CGMessage.ObtainWriter(12805);
		
		CGMessage.msgWriter.writeLong(heroKey); 
		CGMessage.msgWriter.writeInt(substitutionType); 
		CGMessage.msgWriter.writeShort(0); 
		CGMessage.msgWriter.SendPackage(needWait);
	}
	
	/// <summary>
	/// 更换武将
	/// </summary>
	public static void CG_Hero_Substitution(long heroKey, int newHeroId, bool needWait = true)
	{
		CGMessage.msgWriter = CGMessage.ObtainWriter(12807);
		
		CGMessage.msgWriter.writeLong(heroKey); 
		CGMessage.msgWriter.writeInt(newHeroId); 
		CGMessage.msgWriter.writeShort(0); 
		CGMessage.msgWriter.SendPackage(needWait);
	}
}
