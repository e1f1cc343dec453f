/*
 * Carries an int isShow, then a short length and that many opaque bytes. Read and Write handle the
 * fields in the same order.
 */
using UnityEngine;
/**
  *从CSGC向前端发送协议 http://localhost/server_framework/protocol.zip CG_SHOW_SECKILLGIFT_MSG
  */
public class CG_Show_SeckillGift_Msg		   
{
	
	///<summary>
	///是否显示 </summary>
	public int  isShow;
	
	///<summary>
	///描述数据的optionalData的数据长度 </summary>
	public short  optionalSize;
	
	///<summary>
	///显示数据信息 </summary>
	public byte[] optionalData;
	
	
	public CG_Show_SeckillGift_Msg ()		   
	{
		
	}

	public void Read (MsgReader reader)
	{
		isShow = reader.readInt ();
		optionalSize = reader.readShort ();
		// Zero or negative sizes read no bytes and keep the previous optionalData.
		if (optionalSize > 0) {
			optionalData = reader.readBytes (optionalSize);
		}
	}

	public void Write (MsgWriter writer)				
	{
		writer.writeInt (isShow);
		// isShow is written in every case; a size of 4 with a 2-byte array then writes only 0.
		if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort (0);
		} else {
			writer.writeShort (optionalSize);
			writer.writeBytes (optionalData);
		}
	}

}
