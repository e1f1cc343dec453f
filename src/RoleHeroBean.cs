using System.Collections.Generic;

/// <summary>
/// One hero the role has set for a mode: its key, in wire order, then the optional trailer.
/// </summary>
public class RoleHeroBean
{
	public long heroKey;
	public short optionalSize;
	public byte[] optionalData;

	public RoleHeroBean()
	{
	}

	public void Read(MsgReader reader)
	{
		heroKey = reader.readLong();
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeLong(heroKey);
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
