using System.Collections.Generic;

/// <summary>
/// A WarFirstKillInfo record as it travels inside messages: its fields in wire order, then the optional trailer.
/// </summary>
public class WarFirstKillInfo
{
	public int waveId;
	public string roleName = string.Empty;
	public short optionalSize;
	public byte[] optionalData;

	public WarFirstKillInfo()
	{
	}

	public void Read(MsgReader reader)
	{
		waveId = reader.readInt();
		roleName = reader.readUTF();
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(waveId);
		writer.writeUTF(roleName);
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
