/*
 * Reads and writes a reply made of a status, a steps value and a counted list of Pass entries,
 * then the optional trailer. Both directions use the same order.
 */
using System.Collections.Generic;

/// <summary>
/// Reply Climb_StepsInfo: the fields its handlers and panels read, in wire order, then the optional trailer.
/// </summary>
public class GC_Climb_StepsInfo_Msg
{
	public int feedback;
	public int steps;
	public List<Pass> passRoleList = new List<Pass>();
	public short optionalSize;
	public byte[] optionalData;

	public GC_Climb_StepsInfo_Msg()
	{
	}

	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		steps = reader.readInt();
		// The list is prefixed by an int count, and each Pass reads its own fields. Once the
		// entries are read, the next value is the trailer length.
		int passRoleList_length = reader.readInt();
		for (int i_passRoleList = 0; i_passRoleList < passRoleList_length; i_passRoleList++)
		{
			Pass v_passRoleList;
			v_passRoleList = new Pass();
			v_passRoleList.Read(reader);
			passRoleList.Add(v_passRoleList);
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
		writer.writeInt(steps);
		// The count is taken from the list, so it always matches the number of entries written.
		writer.writeInt(passRoleList.Count);
		for (int i_passRoleList = 0; i_passRoleList < passRoleList.Count; i_passRoleList++)
		{
			passRoleList[i_passRoleList].Write(writer);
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
