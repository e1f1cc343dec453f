using System.Collections.Generic;

/// <summary>
/// A ClubHeroHelpChangeInfo record as it travels inside messages: its fields in wire order, then the optional trailer.
/// </summary>
public class ClubHeroHelpChangeInfo
{
	public long rolekey;
	public int castleId;
	public int isComplete;
	public short optionalSize;
	public byte[] optionalData;

	public ClubHeroHelpChangeInfo()
	{
	}

	public void Read(MsgReader reader)
	{
		rolekey = reader.readLong();
		castleId = reader.readInt();
		isComplete = reader.readInt();
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeLong(rolekey);
		writer.writeInt(castleId);
		writer.writeInt(isComplete);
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
