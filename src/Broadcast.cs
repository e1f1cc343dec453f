/*
 * Decodes and encodes a broadcast entry. The order is: type, triggerid, a count-prefixed list of
 * BroadcastParam texts, priority, intervaltime, count, invalidtime, createtime and the trailer.
 * Read and Write share this order.
 */
using System.Collections.Generic;

/// <summary>
/// A Broadcast record as it travels inside messages: its fields in wire order, then the optional trailer.
/// </summary>
public class Broadcast
{
	public int type;
	public string triggerid;
	/// <summary>
	/// Read appends decoded params here, after any entries the list already holds.
	/// </summary>
	public List<BroadcastParam> paramList = new List<BroadcastParam>();
	public int priority;
	public long intervaltime;
	public int count;
	/// <summary>
	/// intervaltime, invalidtime and createtime travel as longs while count travels as an int.
	/// Writing any of them with the other width would shift every later field.
	/// </summary>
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
		triggerid = reader.readUTF();
		int paramList_length = reader.readInt();
		for (int i_paramList = 0; i_paramList < paramList_length; i_paramList++)
		{
			BroadcastParam v_paramList;
			v_paramList = new BroadcastParam();
			v_paramList.Read(reader);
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
		writer.writeUTF(triggerid);
		// The count is taken from the list at write time, so entries added before Write are all
		// sent.
		writer.writeInt(paramList.Count);
		for (int i_paramList = 0; i_paramList < paramList.Count; i_paramList++)
		{
			paramList[i_paramList].Write(writer);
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
