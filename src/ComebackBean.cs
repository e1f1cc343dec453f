/*
 * Read and Write mirror each other: status, a count-prefixed RewardData list, id, then a short
 * length and that many trailer bytes.
 */
using System.Collections.Generic;

/// <summary>
/// A ComebackBean record as it travels inside messages: its fields in wire order, then the optional trailer.
/// </summary>
public class ComebackBean
{
	public int status;
	public List<RewardData> list = new List<RewardData>();
	public int id;
	public short optionalSize;
	public byte[] optionalData;

	public ComebackBean()
	{
	}

	public void Read(MsgReader reader)
	{
		status = reader.readInt();
		// Entries are appended to list without clearing it, so a second Read on the same object
		// keeps the earlier entries.
		int list_length = reader.readInt();
		for (int i_list = 0; i_list < list_length; i_list++)
		{
			RewardData v_list;
			v_list = new RewardData();
			v_list.Read(reader);
			list.Add(v_list);
		}
		id = reader.readInt();
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(status);
		writer.writeInt(list.Count);
		for (int i_list = 0; i_list < list.Count; i_list++)
		{
			list[i_list].Write(writer);
		}
		writer.writeInt(id);
		// A trailer whose length disagrees with its data, say optionalSize 3 with two bytes, goes
		// out as length 0.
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
