using System.Collections.Generic;

/// <summary>
/// A wave of a war-highest level as it travels inside messages: its fields in wire order, then the optional trailer.
/// </summary>
public class WarhighestWaveBean
{
	public int waveId;
	public int waveIndex;
	public string mapId;
	public short optionalSize;
	public byte[] optionalData;

	public WarhighestWaveBean()
	{
	}

	public void Read(MsgReader reader)
	{
		waveId = reader.readInt();
		waveIndex = reader.readInt();
		mapId = reader.readUTF();
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(waveId);
		writer.writeInt(waveIndex);
		writer.writeUTF(mapId);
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
