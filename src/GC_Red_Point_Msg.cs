/*
 * Decodes and encodes a reply of a feedback int, a count-prefixed list of RedPointInfo records and
 * the optional trailer, with Write following Read's order.
 */
using System.Collections.Generic;

/// <summary>
/// Reply Red_Point: the fields its handlers and panels read, in wire order, then the optional trailer.
/// </summary>
public class GC_Red_Point_Msg
{
	public int feedback;
	public List<RedPointInfo> redPointsList = new List<RedPointInfo>();
	public short optionalSize;
	public byte[] optionalData;

	public GC_Red_Point_Msg()
	{
	}

	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		// A zero or negative count yields no entries; new entries are appended without clearing
		// redPointsList first.
		int redPointsList_length = reader.readInt();
		for (int i_redPointsList = 0; i_redPointsList < redPointsList_length; i_redPointsList++)
		{
			RedPointInfo v_redPointsList;
			v_redPointsList = new RedPointInfo();
			v_redPointsList.Read(reader);
			redPointsList.Add(v_redPointsList);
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
		writer.writeInt(redPointsList.Count);
		for (int i_redPointsList = 0; i_redPointsList < redPointsList.Count; i_redPointsList++)
		{
			redPointsList[i_redPointsList].Write(writer);
		}
		// The trailer goes out only if optionalSize is nonzero, optionalData exists and its length
		// matches; otherwise a lone zero short is written.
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
