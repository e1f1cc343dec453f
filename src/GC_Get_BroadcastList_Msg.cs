/*
 * Serialises a feedback code, a list of Broadcast records prefixed by an int count, and an
 * optional byte trailer; Write mirrors Read field for field.
 */
using System.Collections.Generic;

/// <summary>
/// Reply Get_BroadcastList: the fields its handlers and panels read, in wire order, then the optional trailer.
/// </summary>
public class GC_Get_BroadcastList_Msg
{
	public int feedback;
	public List<Broadcast> broadcastList = new List<Broadcast>();
	public short optionalSize;
	public byte[] optionalData;

	public GC_Get_BroadcastList_Msg()
	{
	}

	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		// The count is read before any element, so Broadcast.Read must consume each record in full
		// for the trailer short that follows to line up.
		int broadcastList_length = reader.readInt();
		for (int i_broadcastList = 0; i_broadcastList < broadcastList_length; i_broadcastList++)
		{
			Broadcast v_broadcastList;
			v_broadcastList = new Broadcast();
			v_broadcastList.Read(reader);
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
		// The count written is taken from the list as it stands now.
		writer.writeInt(broadcastList.Count);
		for (int i_broadcastList = 0; i_broadcastList < broadcastList.Count; i_broadcastList++)
		{
			broadcastList[i_broadcastList].Write(writer);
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
