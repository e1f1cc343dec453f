/*
 * Carries five long parameters, the isLight and type ints, and an optional byte trailer. Read and
 * Write use the same order, so changing one side alone shifts every later field.
 */
using System.Collections.Generic;

/// <summary>
/// A RedPointInfo record as it travels inside messages: its fields in wire order, then the optional trailer.
/// </summary>
public class RedPointInfo
{
	public long param1;
	public long param2;
	public long param3;
	public long param4;
	public long param5;
	public int isLight;
	public int type;
	public short optionalSize;
	public byte[] optionalData;

	public RedPointInfo()
	{
	}

	public void Read(MsgReader reader)
	{
		param1 = reader.readLong();
		param2 = reader.readLong();
		param3 = reader.readLong();
		param4 = reader.readLong();
		param5 = reader.readLong();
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
		writer.writeLong(param1);
		writer.writeLong(param2);
		writer.writeLong(param3);
		writer.writeLong(param4);
		writer.writeLong(param5);
		writer.writeInt(isLight);
		writer.writeInt(type);
		// The trailer is written only when optionalSize matches a non-null array's length; for
		// example, a size of 4 with a 3-byte array writes just a zero size and drops the bytes.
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
