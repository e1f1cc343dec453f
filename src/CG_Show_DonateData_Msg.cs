/*
 * Carries a short length and that many opaque bytes, which Read and Write handle in the same
 * order.
 */
using UnityEngine;
/**
  *从CSGC向前端发送协议 http://localhost/server_framework/protocol.zip CG_SHOW_DONATEDATA_MSG
  */
public class CG_Show_DonateData_Msg		   
{
	
	///<summary>
	///描述数据的optionalData的数据长度 </summary>
	public short  optionalSize;
	
	///<summary>
	///显示数据信息 </summary>
	public byte[] optionalData;
	
	
	public CG_Show_DonateData_Msg ()		   
	{
		
	}

	public void Read (MsgReader reader)
	{
		optionalSize = reader.readShort ();
		// Zero or negative sizes read no bytes and keep the previous optionalData.
		if (optionalSize > 0) {
			optionalData = reader.readBytes (optionalSize);
		}
	}

	public void Write (MsgWriter writer)				
	{
		// A size of 3 with a 3-byte array writes 3 and the bytes; any mismatch writes only 0.
		if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort (0);
		} else {
			writer.writeShort (optionalSize);
			writer.writeBytes (optionalData);
		}
	}

}
