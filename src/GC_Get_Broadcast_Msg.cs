using System.Collections.Generic;

/// <summary>
/// Reply Get_Broadcast: the fields its handlers and panels read, in wire order, then the optional trailer.
/// </summary>
public class GC_Get_Broadcast_Msg
{
	public int feedback;
	public List<int> broadcastList = new List<int>();
	public short optionalSize;
	public byte[] optionalData;

	public GC_Get_Broadcast_Msg()
	{
	}

	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		int broadcastList_length = reader.readInt();
		for (int i_broadcastList = 0; i_broadcastList < broadcastList_length; i_broadcastList++)
		{
			int v_broadcastList = default(int);
			v_broadcastList = reader.readInt();
			broadcastList.Add(v_broadcastList);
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
		writer.writeInt(broadcastList.Count);
		for (int i_broadcastList = 0; i_broadcastList < broadcastList.Count; i_broadcastList++)
		{
			writer.writeInt(broadcastList[i_broadcastList]);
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
