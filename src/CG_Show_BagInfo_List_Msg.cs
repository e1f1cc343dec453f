/*
 * Carries an int bagType, then a short length and that many opaque bytes. Write must keep Read's
 * order so the other side parses it back the same way.
 */
using UnityEngine;
/**
  *从CSGC向前端发送协议 http://localhost/server_framework/protocol.zip CG_SHOW_BAGINFO_LIST_MSG
  */
public class CG_Show_BagInfo_List_Msg		   
{
	///<summary>
	///背包类型 </summary>
	public int  bagType;
	
	///<summary>
	///描述数据的optionalData的数据长度 </summary>
	public short  optionalSize;
	
	///<summary>
	///显示数据信息 </summary>
	public byte[] optionalData;
	
	
	public CG_Show_BagInfo_List_Msg ()		   
	{
		
	}

	public void Read (MsgReader reader)
	{
		bagType = reader.readInt ();
		optionalSize = reader.readShort ();
		// A size of zero or less reads no bytes and leaves optionalData as it was.
		if (optionalSize > 0) {
			optionalData = reader.readBytes (optionalSize);
		}
	}

	public void Write (MsgWriter writer)				
	{
		writer.writeInt (bagType);
		// bagType goes out first in every case; the byte block is reduced to a bare 0 when the
		// size and array disagree.
		if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort (0);
		} else {
			writer.writeShort (optionalSize);
			writer.writeBytes (optionalData);
		}
	}

}
