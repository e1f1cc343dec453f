using System.Collections.Generic;

/// <summary>
/// Reply WarHighest_Update: the fields its handlers and panels read, in wire order, then the optional trailer.
/// </summary>
public class GC_WarHighest_Update_Msg
{
	public int feedback;
	public int rank;
	public int totleScore;
	public short optionalSize;
	public byte[] optionalData;

	public GC_WarHighest_Update_Msg()
	{
	}

	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		rank = reader.readInt();
		totleScore = reader.readInt();
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(feedback);
		writer.writeInt(rank);
		writer.writeInt(totleScore);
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
