/*
 * Carries an int clubId, a long giftKey and an int clubGiftType, then a short length and that many
 * opaque bytes. Read and Write walk these fields in the same order, so a change to one method must
 * be mirrored in the other.
 */
using UnityEngine;
/**
  *从CSGC向前端发送协议 http://localhost/server_framework/protocol.zip CG_SHOW_GIFTREWARDINFO_MSG
  */
public class CG_Show_GiftRewardInfo_Msg		   
{
	///<summary>
	///军团Id </summary>
	public int  clubId;
	
	///<summary>
	///礼包ID </summary>
	public long  giftKey;
	
	///<summary>
	///礼物类型 </summary>
	public int  clubGiftType;
	
	///<summary>
	///描述数据的optionalData的数据长度 </summary>
	public short  optionalSize;
	
	///<summary>
	///显示数据信息 </summary>
	public byte[] optionalData;
	
	
	public CG_Show_GiftRewardInfo_Msg ()		   
	{
		
	}

	public void Read (MsgReader reader)
	{
		clubId = reader.readInt ();
		giftKey = reader.readLong ();
		clubGiftType = reader.readInt ();
		optionalSize = reader.readShort ();
		// A size of zero or less reads no bytes and leaves optionalData unchanged.
		if (optionalSize > 0) {
			optionalData = reader.readBytes (optionalSize);
		}
	}

	public void Write (MsgWriter writer)				
	{
		// The int, long, int sequence here must match Read's sequence.
		writer.writeInt (clubId);
		writer.writeLong (giftKey);
		writer.writeInt (clubGiftType);
		// The three leading fields are written in every case; the block becomes a lone 0 when the
		// size is zero, the array is null or their lengths differ.
		if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort (0);
		} else {
			writer.writeShort (optionalSize);
			writer.writeBytes (optionalData);
		}
	}

}
