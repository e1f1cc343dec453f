/*
 * Carries two ints, clubId and then rankType, followed by a short length and that many opaque
 * bytes. Read and Write walk the fields in the same order, so a change to one must be mirrored in
 * the other.
 */
using UnityEngine;
/**
  *从CSGC向前端发送协议 http://localhost/server_framework/protocol.zip CG_SHOW_ROLESENDGIFTRANK_MSG
  */
public class CG_Show_RoleSendGiftRank_Msg		   
{
	
	///<summary>
	///军团Id </summary>
	public int  clubId;
	
	///<summary>
	///排行类型 </summary>
	public int  rankType;
	
	///<summary>
	///描述数据的optionalData的数据长度 </summary>
	public short  optionalSize;
	
	///<summary>
	///显示数据信息 </summary>
	public byte[] optionalData;
	
	
	public CG_Show_RoleSendGiftRank_Msg ()		   
	{
		
	}

	public void Read (MsgReader reader)
	{
		clubId = reader.readInt ();
		rankType = reader.readInt ();
		optionalSize = reader.readShort ();
		// A size of zero or less reads no bytes.
		if (optionalSize > 0) {
			optionalData = reader.readBytes (optionalSize);
		}
	}

	public void Write (MsgWriter writer)				
	{
		// clubId precedes rankType here just as in Read; since both are ints, swapping them would
		// still parse but would exchange their values.
		writer.writeInt (clubId);
		writer.writeInt (rankType);
		// A size of 3 with a 3-byte array writes 3 and the bytes; any mismatch writes only 0.
		if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort (0);
		} else {
			writer.writeShort (optionalSize);
			writer.writeBytes (optionalData);
		}
	}

}
