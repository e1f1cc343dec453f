/*
 * Decodes and encodes a reply of a feedback int, a count-prefixed list of WaveInfo records and the
 * optional trailer; Read and Write share one field order.
 */
using System.Collections.Generic;

/// <summary>
/// Reply QuickIncome_StationedInfo: the fields its handlers and panels read, in wire order, then the optional trailer.
/// </summary>
public class GC_QuickIncome_StationedInfo_Msg
{
	public int feedback;
	public List<WaveInfo> WaveInfoList = new List<WaveInfo>();
	public short optionalSize;
	public byte[] optionalData;

	public GC_QuickIncome_StationedInfo_Msg()
	{
	}

	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		// Each WaveInfo reads its own fields from the same reader, so its layout decides where the
		// trailer size is found.
		int WaveInfoList_length = reader.readInt();
		for (int i_WaveInfoList = 0; i_WaveInfoList < WaveInfoList_length; i_WaveInfoList++)
		{
			WaveInfo v_WaveInfoList;
			v_WaveInfoList = new WaveInfo();
			v_WaveInfoList.Read(reader);
			WaveInfoList.Add(v_WaveInfoList);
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
		writer.writeInt(WaveInfoList.Count);
		for (int i_WaveInfoList = 0; i_WaveInfoList < WaveInfoList.Count; i_WaveInfoList++)
		{
			WaveInfoList[i_WaveInfoList].Write(writer);
		}
		// Write sends a zero size unless optionalSize is nonzero and equals the array's length.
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
