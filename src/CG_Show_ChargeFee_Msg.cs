/*
 * Carries a long giftKey, then a short length and that many opaque bytes. Read and Write handle
 * the fields in the same order.
 */
using UnityEngine;
/**
  *从CSGC向前端发送协议 http://localhost/server_framework/protocol.zip CG_SHOW_CHARGEFEE_MSG
  */
public class CG_Show_ChargeFee_Msg		   
{
	///<summary>
	///礼包key，当 charge_id = 10011001 时候，用此Key来解析具体格式 </summary>
	public long  giftKey;
	
	///<summary>
	///描述数据的optionalData的数据长度 </summary>
	public short  optionalSize;
	
	///<summary>
	///显示数据信息 </summary>
	public byte[] optionalData;
	
	
	public CG_Show_ChargeFee_Msg ()		   
	{
		
	}

	public void Read (MsgReader reader)
	{
		giftKey = reader.readLong ();
		optionalSize = reader.readShort ();
		// A size of zero or less reads no bytes, leaving optionalData as it was.
		if (optionalSize > 0) {
			optionalData = reader.readBytes (optionalSize);
		}
	}

	public void Write (MsgWriter writer)				
	{
		writer.writeLong (giftKey);
		// giftKey is always written; the byte block collapses to a single 0 length when the size
		// is zero, the array is null or their lengths differ.
		if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort (0);
		} else {
			writer.writeShort (optionalSize);
			writer.writeBytes (optionalData);
		}
	}

}
