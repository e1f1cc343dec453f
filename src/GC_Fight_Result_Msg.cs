/*
 * Encodes a fight outcome: the feedback and draw ints, a long userId, an int serverId, then a
 * count-prefixed TeamDrawInfo list and a short-prefixed byte trailer.
 */
using System.Collections.Generic;

/// <summary>
/// Reply Fight_Result: the fields its handlers and panels read, in wire order, then the optional trailer.
/// </summary>
public class GC_Fight_Result_Msg
{
	public int feedback;
	public int draw;
	public long userId;
	public int serverId;
	public List<TeamDrawInfo> drawList = new List<TeamDrawInfo>();
	public short optionalSize;
	public byte[] optionalData;

	public GC_Fight_Result_Msg()
	{
	}

	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		draw = reader.readInt();
		// userId is the only long here; Read and Write must both use the long calls, or every
		// later field shifts.
		userId = reader.readLong();
		serverId = reader.readInt();
		// The list count follows serverId. Each TeamDrawInfo parses itself and is appended, so a
		// count of zero or less leaves drawList as it was.
		int drawList_length = reader.readInt();
		for (int i_drawList = 0; i_drawList < drawList_length; i_drawList++)
		{
			TeamDrawInfo v_drawList = new TeamDrawInfo();
			v_drawList.Read(reader);
			drawList.Add(v_drawList);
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
		writer.writeInt(draw);
		writer.writeLong(userId);
		writer.writeInt(serverId);
		writer.writeInt(drawList.Count);
		for (int i_drawList = 0; i_drawList < drawList.Count; i_drawList++)
		{
			drawList[i_drawList].Write(writer);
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
