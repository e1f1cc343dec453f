/*
 * Carries a long roleKey, then a short length and that many opaque bytes. Read and Write handle
 * the fields in the same order.
 */
using UnityEngine;
/**
  *从CSGC向前端发送协议 http://localhost/server_framework/protocol.zip CG_SHOW_ROLEHERO_MSG
  */
public class CG_Show_RoleHero_Msg		   
{
	
	///<summary>
	///角色key </summary>
	public long  roleKey;
	
	///<summary>
	///描述数据的optionalData的数据长度 </summary>
	public short  optionalSize;
	
	///<summary>
	///显示数据信息 </summary>
	public byte[] optionalData;
	
	
	public CG_Show_RoleHero_Msg ()		   
	{
		
	}

	public void Read (MsgReader reader)
	{
		roleKey = reader.readLong ();
		optionalSize = reader.readShort ();
		// A size of zero or less reads no bytes and leaves optionalData unchanged.
		if (optionalSize > 0) {
			optionalData = reader.readBytes (optionalSize);
		}
	}

	public void Write (MsgWriter writer)				
	{
		writer.writeLong (roleKey);
		// roleKey is written in every case; the block becomes a lone 0 when the size is zero, the
		// array is null or their lengths differ.
		if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort (0);
		} else {
			writer.writeShort (optionalSize);
			writer.writeBytes (optionalData);
		}
	}

}
