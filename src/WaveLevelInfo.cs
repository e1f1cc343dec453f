using System.Collections.Generic;

/// <summary>
/// A WaveLevelInfo record as it travels inside messages: its fields in wire order, then the optional trailer.
/// </summary>
public class WaveLevelInfo
{
	public int levelId;
	public int levelStar;
	public short optionalSize;
	public byte[] optionalData;

	public WaveLevelInfo()
	{
	}

	public void Read(MsgReader reader)
	{
		levelId = reader.readInt();
		levelStar = reader.readInt();
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(levelId);
		writer.writeInt(levelStar);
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
