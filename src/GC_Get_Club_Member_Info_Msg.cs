/*
 * Reads and writes a feedback code and a counted list of ClubMemberInfoBean records, each
 * delegating to the bean's own Read and Write, followed by the optional trailer.
 */
using System.Collections.Generic;

/// <summary>
/// Reply Get_Club_Member_Info: the fields its handlers and panels read, in wire order, then the optional trailer.
/// </summary>
public class GC_Get_Club_Member_Info_Msg
{
	public int feedback;
	public List<ClubMemberInfoBean> clubMemberList = new List<ClubMemberInfoBean>();
	public short optionalSize;
	public byte[] optionalData;

	public GC_Get_Club_Member_Info_Msg()
	{
	}

	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		int clubMemberList_length = reader.readInt();
		// Read appends to the list made at construction; reusing an instance for a second Read
		// would keep the earlier members.
		for (int i_clubMemberList = 0; i_clubMemberList < clubMemberList_length; i_clubMemberList++)
		{
			ClubMemberInfoBean v_clubMemberList;
			v_clubMemberList = new ClubMemberInfoBean();
			v_clubMemberList.Read(reader);
			clubMemberList.Add(v_clubMemberList);
		}
		// The trailer size is a 16-bit short, so at most 32767 bytes can follow.
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(feedback);
		writer.writeInt(clubMemberList.Count);
		for (int i_clubMemberList = 0; i_clubMemberList < clubMemberList.Count; i_clubMemberList++)
		{
			clubMemberList[i_clubMemberList].Write(writer);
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
