using System.Collections.Generic;

/// <summary>
/// A RedPointInfo record as it travels inside messages: its fields in wire order, then the optional trailer.
/// </summary>
public class RedPointInfo
{
	public bool param1;
	public bool param2;
	public bool param3;
	public bool param4;
	public int param5;
	public int isLight;
	public int type;
	public short optionalSize;
	public byte[] optionalData;

	public RedPointInfo()
	{
	}

	public void Read(MsgReader reader)
	{
		param1 = reader.readByte() != 0;
		param2 = reader.readByte() != 0;
		param3 = reader.readByte() != 0;
		param4 = reader.readByte() != 0;
		param5 = reader.readInt();
		isLight = reader.readInt();
		type = reader.readInt();
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeByte((byte)(param1 ? 1 : 0));
		writer.writeByte((byte)(param2 ? 1 : 0));
		writer.writeByte((byte)(param3 ? 1 : 0));
		writer.writeByte((byte)(param4 ? 1 : 0));
		writer.writeInt(param5);
		writer.writeInt(isLight);
		writer.writeInt(type);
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
