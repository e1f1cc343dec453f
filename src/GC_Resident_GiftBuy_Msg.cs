/*
 * Holds a feedback code plus an optional byte block. It is read and written as int feedback, then
 * short length, then that many bytes.
 */
using UnityEngine;


public class GC_Resident_GiftBuy_Msg
{
	public int feedback;
	public short optionalSize;
	public byte[] optionalData;

	public GC_Resident_GiftBuy_Msg()
	{
	}

	public void Read(MsgReader reader)
	{
		this.feedback = reader.readInt();
		this.optionalSize = reader.readShort();
		if(this.optionalSize > 0)
		{
			this.optionalData = reader.readBytes(this.optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(this.feedback);
		// Any size without a non-null array of exactly that length writes length 0. For example,
		// optionalSize 4 with a 3-byte array writes 0 and no bytes.
		if(this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize)
		{
			writer.writeShort(0);
		}
		else
		{
			writer.writeShort(this.optionalSize);
			writer.writeBytes(this.optionalData);
		}
	}
}
