/*
 * Moves one record between the message stream and these fields: Read and Write walk the same field
 * order, so changing one without the other shifts every later field onto the wrong value.
 */
using System.Collections.Generic;

/// <summary>
/// A RoleInfo record as it travels inside messages: its fields in wire order, then the optional trailer.
/// </summary>
public class RoleInfo
{
	public long rolekey;
	public int type;
	public int lv;
	public int heroServerData;
	public int dice;
	public int treasure;
	public int resetNum;
	public long heroKey;
	public int data;
	public long time;
	public short optionalSize;
	public byte[] optionalData;

	public RoleInfo()
	{
	}

	public void Read(MsgReader reader)
	{
		rolekey = reader.readLong();
		type = reader.readInt();
		lv = reader.readInt();
		heroServerData = reader.readInt();
		dice = reader.readInt();
		treasure = reader.readInt();
		resetNum = reader.readInt();
		heroKey = reader.readLong();
		data = reader.readInt();
		time = reader.readLong();
		optionalSize = reader.readShort();
		// A size of zero or less means no trailer bytes follow, so none are read.
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeLong(rolekey);
		writer.writeInt(type);
		writer.writeInt(lv);
		writer.writeInt(heroServerData);
		writer.writeInt(dice);
		writer.writeInt(treasure);
		writer.writeInt(resetNum);
		writer.writeLong(heroKey);
		writer.writeInt(data);
		writer.writeLong(time);
		// A trailer is written only when optionalSize matches the array; with optionalSize 3 and 2
		// bytes of data, only a zero size goes out.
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
