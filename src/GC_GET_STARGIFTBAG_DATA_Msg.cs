/*
 * Encodes a feedback int, a UTF desc, a long startTime and a long endTime, a count-prefixed
 * StarGiftBagBean list and a short-prefixed byte trailer, with Write following Read's field order.
 */
using System.Collections.Generic;

/// <summary>
/// Reply GET_STARGIFTBAG_DATA: the fields its handlers and panels read, in wire order, then the optional trailer.
/// </summary>
public class GC_GET_STARGIFTBAG_DATA_Msg
{
	public int feedback;
	public string desc = string.Empty;
	public long startTime;
	public long endTime;
	public List<StarGiftBagBean> beanList = new List<StarGiftBagBean>();
	public short optionalSize;
	public byte[] optionalData;

	public GC_GET_STARGIFTBAG_DATA_Msg()
	{
	}

	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		desc = reader.readUTF();
		startTime = reader.readLong();
		endTime = reader.readLong();
		// Beans are appended to beanList without clearing it first. On a new instance it starts
		// empty, and a count of zero or less adds nothing.
		int beanList_length = reader.readInt();
		for (int i_beanList = 0; i_beanList < beanList_length; i_beanList++)
		{
			StarGiftBagBean v_beanList = new StarGiftBagBean();
			v_beanList.Read(reader);
			beanList.Add(v_beanList);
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
		writer.writeUTF(desc);
		writer.writeLong(startTime);
		writer.writeLong(endTime);
		writer.writeInt(beanList.Count);
		for (int i_beanList = 0; i_beanList < beanList.Count; i_beanList++)
		{
			beanList[i_beanList].Write(writer);
		}
		// For example, optionalSize 4 with a 4-byte array writes 4 and then those bytes, while a
		// null array writes 0.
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
