using System.Collections.Generic;

/// <summary>
/// Reply Get_Apply_Info: the fields its handlers and panels read, in wire order, then the optional trailer.
/// </summary>
public class GC_Get_Apply_Info_Msg
{
	public int feedback;
	public List<int> applyMemberList = new List<int>();
	public short optionalSize;
	public byte[] optionalData;

	public GC_Get_Apply_Info_Msg()
	{
	}

	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		int applyMemberList_length = reader.readInt();
		for (int i_applyMemberList = 0; i_applyMemberList < applyMemberList_length; i_applyMemberList++)
		{
			int v_applyMemberList = default(int);
			v_applyMemberList = reader.readInt();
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
			writer.writeInt(applyMemberList[i_applyMemberList]);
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
