/*
 * Encodes a feedback int, a count-prefixed list of ApplyMemberInfoBean entries and a
 * short-prefixed byte trailer, with each entry reading and writing its own fields in between.
 */
using System.Collections.Generic;

/// <summary>
/// Reply Get_Apply_Info: the fields its handlers and panels read, in wire order, then the optional trailer.
/// </summary>
public class GC_Get_Apply_Info_Msg
{
	public int feedback;
	public List<ApplyMemberInfoBean> applyMemberList = new List<ApplyMemberInfoBean>();
	public short optionalSize;
	public byte[] optionalData;

	public GC_Get_Apply_Info_Msg()
	{
	}

	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		// Entries are appended to the current list; a count of zero or less leaves it unchanged
		// before the trailer is read.
		int applyMemberList_length = reader.readInt();
		for (int i_applyMemberList = 0; i_applyMemberList < applyMemberList_length; i_applyMemberList++)
		{
			ApplyMemberInfoBean v_applyMemberList = new ApplyMemberInfoBean();
			v_applyMemberList.Read(reader);
			applyMemberList.Add(v_applyMemberList);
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
		writer.writeInt(applyMemberList.Count);
		for (int i_applyMemberList = 0; i_applyMemberList < applyMemberList.Count; i_applyMemberList++)
		{
			applyMemberList[i_applyMemberList].Write(writer);
		}
		// The size and bytes go out together only when optionalSize is nonzero and equals the
		// array length; otherwise only 0 is written.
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
