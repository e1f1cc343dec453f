using System.Collections.Generic;

/// <summary>
/// A ClubHeroInspireInfo record as it travels inside messages: its fields in wire order, then the optional trailer.
/// </summary>
public class ClubHeroInspireInfo
{
	public long rolekey;
	public int inspireCount;
	public short optionalSize;
	public byte[] optionalData;

	public ClubHeroInspireInfo()
	{
	}

	public void Read(MsgReader reader)
	{
		rolekey = reader.readLong();
		inspireCount = reader.readInt();
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeLong(rolekey);
		writer.writeInt(inspireCount);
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
