/*
 * Carries a feedback code and a count-prefixed list of Email records, decoded by Read and
 * re-encoded by Write in the same layout, with the optional trailer last.
 */
using System.Collections.Generic;

/// <summary>
/// Reply Get_Email_List: the fields its handlers and panels read, in wire order, then the optional trailer.
/// </summary>
public class GC_Get_Email_List_Msg
{
	public int feedback;
	public List<Email> getEmailList = new List<Email>();
	public short optionalSize;
	public byte[] optionalData;

	public GC_Get_Email_List_Msg()
	{
	}

	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		// Read appends to the existing list, so each decoded reply needs a new instance to hold
		// only its own emails.
		int getEmailList_length = reader.readInt();
		for (int i_getEmailList = 0; i_getEmailList < getEmailList_length; i_getEmailList++)
		{
			Email v_getEmailList;
			v_getEmailList = new Email();
			v_getEmailList.Read(reader);
			getEmailList.Add(v_getEmailList);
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
		writer.writeInt(getEmailList.Count);
		for (int i_getEmailList = 0; i_getEmailList < getEmailList.Count; i_getEmailList++)
		{
			getEmailList[i_getEmailList].Write(writer);
		}
		// If optionalSize is left at 0 after setting optionalData, no trailer bytes are written.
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
