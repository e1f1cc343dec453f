/*
 * Carries a long uid and an int serverID, then a short length and that many opaque bytes. Read and
 * Write handle the fields in the same order.
 */
using UnityEngine;
/**
  *从CSGC向前端发送协议 http://localhost/server_framework/protocol.zip CG_SHOW_LADDER_HEROINFO_MSG
  */
public class CG_Show_Ladder_HeroInfo_Msg		   
{
	///<summary>
	///玩家uid </summary>
	public long  uid;
	
	///<summary>
	///玩家服务器ID </summary>
	public int  serverID;
	
	///<summary>
	///描述数据的optionalData的数据长度 </summary>
	public short  optionalSize;
	
	///<summary>
	///显示数据信息 </summary>
	public byte[] optionalData;
	
	
	public CG_Show_Ladder_HeroInfo_Msg ()		   
	{
		
	}

	public void Read (MsgReader reader)
	{
		uid = reader.readLong ();
		serverID = reader.readInt ();
		optionalSize = reader.readShort ();
		// A size of zero or less reads no bytes.
		if (optionalSize > 0) {
			optionalData = reader.readBytes (optionalSize);
		}
	}

	public void Write (MsgWriter writer)				
	{
		// The long is written before the int to match Read; reversing them shifts every later
		// field.
		writer.writeLong (uid);
		writer.writeInt (serverID);
		// The block becomes a lone 0 when the size is zero, the array is null or their lengths
		// differ.
		if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort (0);
		} else {
			writer.writeShort (optionalSize);
			writer.writeBytes (optionalData);
		}
	}

}
