using System.Collections.Generic;

/// <summary>
/// Reply Show_Belles: the fields its handlers and panels read, in wire order, then the optional trailer.
/// </summary>
public class GC_Show_Belles_Msg
{
	public int feedback;
	public int recharge;
	public int cost;
	public long beginTime;
	public long endTime;
	public List<int> list = new List<int>();
	public short optionalSize;
	public byte[] optionalData;

	public GC_Show_Belles_Msg()
	{
	}

	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		recharge = reader.readInt();
		cost = reader.readInt();
		beginTime = reader.readLong();
		endTime = reader.readLong();
		int list_length = reader.readInt();
		for (int i_list = 0; i_list < list_length; i_list++)
		{
			int v_list = default(int);
			v_list = reader.readInt();
			list.Add(v_list);
		}
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(feedback);
		writer.writeInt(recharge);
		writer.writeInt(cost);
		writer.writeLong(beginTime);
		writer.writeLong(endTime);
		writer.writeInt(list.Count);
		for (int i_list = 0; i_list < list.Count; i_list++)
		{
			writer.writeInt(list[i_list]);
		}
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
