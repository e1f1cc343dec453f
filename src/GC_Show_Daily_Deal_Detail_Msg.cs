/*
 * Encodes an activity id, then a list of plain int charge values written as bare ints after an int
 * count, then the optional byte trailer, and Read and Write share this one field order.
 */
using System.Collections.Generic;

public class GC_Show_Daily_Deal_Detail_Msg
{

	public int feedback;
	public long activityId;
	public List<int> charge = new List<int>();
	public short optionalSize;
	public byte[] optionalData;

	public GC_Show_Daily_Deal_Detail_Msg()
	{
	}

	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		activityId = reader.readLong();
		int _chargeCount = reader.readInt();
		for (int chargeIndex = 0; chargeIndex < _chargeCount; chargeIndex++)
		{
			// Values are appended, so values from an earlier Read on the same instance stay at the
			// front of the list.
			charge.Add(reader.readInt());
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
		writer.writeLong(activityId);
		{
			int _chargeCount = charge.Count;
			writer.writeInt(_chargeCount);
			for (int chargeIndex = 0; chargeIndex < _chargeCount; chargeIndex++)
			{
				writer.writeInt(charge[chargeIndex]);
			}
		}
		// A negative optionalSize can never match an array length, so it is written as zero as
		// well.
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
