/*
 * Carries one gift's four int fields and its long giftKey, then an optional trailer. Read and
 * Write use the same order, so a written record reads back field for field.
 */
using System.Collections.Generic;

/// <summary>
/// A RoleGiftInfoBean record as it travels inside messages: its fields in wire order, then the optional trailer.
/// </summary>
public class RoleGiftInfoBean
{
	public int isGet;
	public int giftState;
	public int giftId;
	public int useNum;
	public long giftKey;
	public short optionalSize;
	public byte[] optionalData;

	public RoleGiftInfoBean()
	{
	}

	public void Read(MsgReader reader)
	{
		isGet = reader.readInt();
		giftState = reader.readInt();
		giftId = reader.readInt();
		useNum = reader.readInt();
		giftKey = reader.readLong();
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(isGet);
		writer.writeInt(giftState);
		writer.writeInt(giftId);
		writer.writeInt(useNum);
		writer.writeLong(giftKey);
		// Write sends the trailer only when optionalSize is nonzero and equals the length of a
		// non-null optionalData; otherwise it sends a zero size.
		if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize)
		{
			writer.writeShort(0);
		}
		else
		{
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}
