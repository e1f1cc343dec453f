using System.Collections.Generic;

/// <summary>
/// A Broadcast record as it travels inside messages: its fields in wire order, then the optional trailer.
/// </summary>
public class Broadcast
{
	public int type;
	public List<int> paramList = new List<int>();
	public int priority;
	public long intervaltime;
	public int count;
	public long invalidtime;
	public long createtime;
	public short optionalSize;
	public byte[] optionalData;

	public Broadcast()
	{
	}

	public void Read(MsgReader reader)
	{
		type = reader.readInt();
		int paramList_length = reader.readInt();
		for (int i_paramList = 0; i_paramList < paramList_length; i_paramList++)
		{
			int v_paramList = default(int);
			v_paramList = reader.readInt();
			paramList.Add(v_paramList);
		}
		priority = reader.readInt();
		intervaltime = reader.readLong();
		count = reader.readInt();
		invalidtime = reader.readLong();
		createtime = reader.readLong();
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(type);
		writer.writeInt(paramList.Count);
		for (int i_paramList = 0; i_paramList < paramList.Count; i_paramList++)
		{
			writer.writeInt(paramList[i_paramList]);
		}
		writer.writeInt(priority);
		writer.writeLong(intervaltime);
		writer.writeInt(count);
		writer.writeLong(invalidtime);
		writer.writeLong(createtime);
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
