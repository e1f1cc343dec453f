/*
 * Decodes and encodes a reply of a feedback int, a count-prefixed list of LadderMathRivalInfo
 * records, a refTime int and the optional trailer.
 */
using System.Collections.Generic;

/// <summary>
/// Reply Refresh_Rival: the fields its handlers and panels read, in wire order, then the optional trailer.
/// </summary>
public class GC_Refresh_Rival_Msg
{
	public int feedback;
	public List<LadderMathRivalInfo> rivalInfo = new List<LadderMathRivalInfo>();
	public int refTime;
	public short optionalSize;
	public byte[] optionalData;

	public GC_Refresh_Rival_Msg()
	{
	}

	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		int rivalInfo_length = reader.readInt();
		for (int i_rivalInfo = 0; i_rivalInfo < rivalInfo_length; i_rivalInfo++)
		{
			LadderMathRivalInfo v_rivalInfo = new LadderMathRivalInfo();
			v_rivalInfo.Read(reader);
			rivalInfo.Add(v_rivalInfo);
		}
		// refTime sits after the rival entries, so it is read only once every entry has consumed
		// its fields.
		refTime = reader.readInt();
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(feedback);
		writer.writeInt(rivalInfo.Count);
		for (int i_rivalInfo = 0; i_rivalInfo < rivalInfo.Count; i_rivalInfo++)
		{
			rivalInfo[i_rivalInfo].Write(writer);
		}
		// Write places refTime after the list, where Read expects it; moving it ahead would
		// misalign both sides.
		writer.writeInt(refTime);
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
