/*
 * Read and Write must keep the same field order, since the reader takes the bytes just as the
 * writer laid them out; the trailer is a short length, then that many bytes.
 */
using System.Collections.Generic;

/// <summary>
/// A RecruitInfo record as it travels inside messages: its fields in wire order, then the optional trailer.
/// </summary>
public class RecruitInfo
{
	public long freeCdTime;
	public int recruitInfoId;
	public int recruitCount;
	public int recruitId;
	public short optionalSize;
	public byte[] optionalData;

	public RecruitInfo()
	{
	}

	public void Read(MsgReader reader)
	{
		freeCdTime = reader.readLong();
		recruitInfoId = reader.readInt();
		recruitCount = reader.readInt();
		recruitId = reader.readInt();
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeLong(freeCdTime);
		writer.writeInt(recruitInfoId);
		writer.writeInt(recruitCount);
		writer.writeInt(recruitId);
		// A size of zero, missing data or a mismatched length sends length 0 alone; for example,
		// optionalSize 4 with a 3-byte array writes just 0.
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
