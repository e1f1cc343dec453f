/*
 * Reads and writes one helper entry field by field, and Read and Write must keep the same order.
 * The trailer goes out only when its stated size matches the bytes held.
 */
using System.Collections.Generic;

/// <summary>
/// A HelperData record as it travels inside messages: its fields in wire order, then the optional trailer.
/// </summary>
public class HelperData
{
	public string name = string.Empty;
	public long uid;
	public string clubFlag = string.Empty;
	public int vipLvl;
	public int outPut;
	public short optionalSize;
	public byte[] optionalData;

	public HelperData()
	{
	}

	public void Read(MsgReader reader)
	{
		name = reader.readUTF();
		uid = reader.readLong();
		clubFlag = reader.readUTF();
		vipLvl = reader.readInt();
		outPut = reader.readInt();
		optionalSize = reader.readShort();
		// A size of 0 or less reads no trailer bytes and leaves optionalData as it was.
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeUTF(name);
		writer.writeLong(uid);
		writer.writeUTF(clubFlag);
		writer.writeInt(vipLvl);
		writer.writeInt(outPut);
		// A missing or mismatched trailer is sent as size 0 with no bytes, so the receiver reads
		// none.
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
