/*
 * Reads and writes one turntable reward in a fixed field order shared by Read and Write, ending
 * with a short size and that many bytes.
 */
using System.Collections.Generic;

/// <summary>
/// A TurnTableRewardData record as it travels inside messages: its fields in wire order, then the optional trailer.
/// </summary>
public class TurnTableRewardData
{
	public int rewardKind;
	public int rewardId;
	public string humanName = string.Empty;
	public int rewardCount;
	public short optionalSize;
	public byte[] optionalData;

	public TurnTableRewardData()
	{
	}

	public void Read(MsgReader reader)
	{
		rewardKind = reader.readInt();
		rewardId = reader.readInt();
		humanName = reader.readUTF();
		rewardCount = reader.readInt();
		// optionalData is filled only when the size is above 0; otherwise it keeps its earlier
		// value, which is null on a new record.
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(rewardKind);
		writer.writeInt(rewardId);
		writer.writeUTF(humanName);
		writer.writeInt(rewardCount);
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
