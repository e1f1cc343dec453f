/*
 * Moves a reply of one int, a count-prefixed MonthCardInfo list and an optional byte trailer
 * between the wire and its fields. Each MonthCardInfo reads and writes its own content on the
 * shared reader or writer, in list order.
 */
using System.Collections.Generic;

/// <summary>
/// Reply Show_MonthCard_Info: the fields its handlers and panels read, in wire order, then the optional trailer.
/// </summary>
public class GC_Show_MonthCard_Info_Msg
{
	public int feedback;
	public List<MonthCardInfo> monthCardList = new List<MonthCardInfo>();
	public short optionalSize;
	public byte[] optionalData;

	public GC_Show_MonthCard_Info_Msg()
	{
	}

	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		int monthCardList_length = reader.readInt();
		for (int i_monthCardList = 0; i_monthCardList < monthCardList_length; i_monthCardList++)
		{
			MonthCardInfo v_monthCardList;
			v_monthCardList = new MonthCardInfo();
			v_monthCardList.Read(reader);
			monthCardList.Add(v_monthCardList);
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
		// The count is taken from monthCardList.Count at write time, so entries added before Write
		// are counted without a separate length field.
		writer.writeInt(monthCardList.Count);
		for (int i_monthCardList = 0; i_monthCardList < monthCardList.Count; i_monthCardList++)
		{
			monthCardList[i_monthCardList].Write(writer);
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
