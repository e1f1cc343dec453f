using System.Collections.Generic;

/// <summary>
/// A ArenaEmbattleInfo record as it travels inside messages: its fields in wire order, then the optional trailer.
/// </summary>
public class ArenaEmbattleInfo
{
	public long heroKey;
	public int index;
	public int heroId;
	public short optionalSize;
	public byte[] optionalData;

	public ArenaEmbattleInfo()
	{
	}

	public void Read(MsgReader reader)
	{
		heroKey = reader.readLong();
		index = reader.readInt();
		heroId = reader.readInt();
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeLong(heroKey);
		writer.writeInt(index);
		writer.writeInt(heroId);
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
