/*
 * Decodes and encodes a reply of four ints, a count-prefixed list of ContestTeamGroup records and
 * the optional trailer. The four ints come before the list on the wire, so Read and Write must
 * keep that order for the list count to be found in the right place.
 */
using System.Collections.Generic;

/// <summary>
/// Reply Get_MainContestInfo: the fields its handlers and panels read, in wire order, then the optional trailer.
/// </summary>
public class GC_Get_MainContestInfo_Msg
{
	public int feedback;
	public int isSignup;
	public int buffId;
	public int clickWonderfulId;
	public List<ContestTeamGroup> teamGroupList = new List<ContestTeamGroup>();
	public short optionalSize;
	public byte[] optionalData;

	public GC_Get_MainContestInfo_Msg()
	{
	}

	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		isSignup = reader.readInt();
		buffId = reader.readInt();
		clickWonderfulId = reader.readInt();
		for (int i = 0, size = reader.readInt(); i < size; ++i)
		{
			ContestTeamGroup item = new ContestTeamGroup();
			item.Read(reader);
			// Each group is built fresh and filled by its own Read before it is appended.
			teamGroupList.Add(item);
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
		writer.writeInt(isSignup);
		writer.writeInt(buffId);
		writer.writeInt(clickWonderfulId);
		writer.writeInt(teamGroupList.Count);
		foreach (ContestTeamGroup item in teamGroupList)
		{
			item.Write(writer);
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
