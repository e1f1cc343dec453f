/*
 * Carries a short length and that many opaque bytes, which Read and Write handle in the same
 * order.
 */
using UnityEngine;
/**
  *从CSGC向前端发送协议 http://localhost/server_framework/protocol.zip CG_SHOW_BALLOT_MSG
  */
public class CG_Show_Ballot_Msg		   
{
	
	///<summary>
	///描述数据的optionalData的数据长度 </summary>
	public short  optionalSize;
	
	///<summary>
	///显示数据信息 </summary>
	public byte[] optionalData;
	
	
	public CG_Show_Ballot_Msg ()		   
	{
		
	}

	public void Read (MsgReader reader)
	{
		optionalSize = reader.readShort ();
		// Zero or negative sizes skip the byte read, so optionalData stays null on a fresh
		// instance.
		if (optionalSize > 0) {
			optionalData = reader.readBytes (optionalSize);
		}
	}

	public void Write (MsgWriter writer)				
	{
		// Writes only a 0 length when the size is zero, the array is null or their lengths differ.
		if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort (0);
		} else {
			writer.writeShort (optionalSize);
			writer.writeBytes (optionalData);
		}
	}

}
