/// <summary>
/// 客户端消息类
/// </summary>
public class SpecialPriceShopCGMessage : CGMessage
{
	/// <summary>
	/// 查看特价商店
	/// </summary>
	public static void CG_Show_SpecialPriceShop(int shopType, bool needWait = true)
	{
		// Show and refresh both write just shopType and differ only in request code (13300 and
		// 13301), so the code alone picks the action.
		CGMessage.msgWriter = CGMessage.ObtainWriter(13300);
		
		CGMessage.msgWriter.writeInt(shopType); 
		CGMessage.msgWriter.writeShort(0); 
		CGMessage.msgWriter.SendPackage(needWait);
	}
	
	/// <summary>
	/// 刷新特价商店
	/// </summary>
	public static void CG_Refresh_SpecialPriceShop(int shopType, bool needWait = true)
	{
		CGMessage.msgWriter = CGMessage.ObtainWriter(13301);
		
		CGMessage.msgWriter.writeInt(shopType); 
		CGMessage.msgWriter.writeShort(0); 
		CGMessage.msgWriter.SendPackage(needWait);
	}
	
	/// <summary>
	/// 购买单品
	/// </summary>
	public static void CG_Buy_SpecialPriceShop(int shopId, int shopType, bool needWait = true)
	{
		CGMessage.msgWriter = CGMessage.ObtainWriter(13303);
		
		// shopId is written before shopType, so swapping these writes would exchange the two
		// values on the receiving side.
		CGMessage.msgWriter.writeInt(shopId); 
		CGMessage.msgWriter.writeInt(shopType); 
		CGMessage.msgWriter.writeShort(0); 
		CGMessage.msgWriter.SendPackage(needWait);
	}
}
